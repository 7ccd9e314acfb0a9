/*
 * Each frame, shows Ana.mygames_labels[Ana.rek1_no] on this object's UILabel.
 */
using UnityEngine;
public class rek1_l_sc : MonoBehaviour 
{
UILabel uit;
int gameno;
	void Start () 
	{
	uit=gameObject.GetComponent<UILabel>();

	}
	void Update () 
	{		
	gameno=Ana.rek1_no;

	uit.text= Ana.mygames_labels[gameno];
	}
}
