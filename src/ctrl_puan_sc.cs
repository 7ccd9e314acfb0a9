using UnityEngine;

public class ctrl_puan_sc : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Registers the parent score label with Ana.
		Ana.ctrl_puan=gameObject.GetComponentInParent<UILabel>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
