/*
 * Each frame, shows Ana.mygames_labels[Ana.rek2_no] on this object's UILabel.
 */
using UnityEngine;
public class rek2_l_sc : MonoBehaviour 
{
UILabel uit;
int gameno;
	void Start () 
	{
	uit=gameObject.GetComponent<UILabel>();

	}
	void Update () 
	{		
	gameno=Ana.rek2_no;

	uit.text= Ana.mygames_labels[gameno];
	}
}
