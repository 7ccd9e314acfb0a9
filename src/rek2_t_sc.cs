/*
 * Each frame, shows Ana.mygames_texs[Ana.rek2_no] as this object's UITexture image.
 */
using UnityEngine;
public class rek2_t_sc : MonoBehaviour 
{
UITexture uit;
int gameno;
	void Start () 
	{
	uit=gameObject.GetComponent<UITexture>();

	}
	void Update () 
	{		
	gameno=Ana.rek2_no;

	uit.mainTexture=Ana.mygames_texs[gameno];
	}
}
