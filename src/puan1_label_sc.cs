/*
 * On enable, stores the parent UILabel in Ana.puan1; FinishX clears Ana.puan1_b.
 */
using UnityEngine;

public class puan1_label_sc : MonoBehaviour
{
	void OnEnable()
	{
	Ana.puan1=gameObject.GetComponentInParent<UILabel>();
	

	}
	void Update ()
	{
		

	}
	public void FinishX()
	{

	Ana.puan1_b=false;		
	}
}
