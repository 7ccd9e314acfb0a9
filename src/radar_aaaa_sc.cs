/*
 * Each frame, rolls this object by the negative of Ana.aaaa's yaw.
 */
using UnityEngine;

public class radar_aaaa_sc : MonoBehaviour
{
	
	void Start ()
	{
		
	}
	void Update ()
	{
	
	this.transform.rotation=Quaternion.Euler(0.0f, 0.0f,-Ana.aaaa.transform.rotation.eulerAngles.y);
	}
}
