/*
 * Each frame, shows Ana.mygames_labels[Ana.rek3_no] on this object's UILabel.
 */
using UnityEngine;
public class rek3_l_sc : MonoBehaviour 
{
UILabel uit;
int gameno;
	void Start () 
	{
	uit=gameObject.GetComponent<UILabel>();

	}
	void Update () 
	{		
	gameno=Ana.rek3_no;

	uit.text= Ana.mygames_labels[gameno];
	}
}
