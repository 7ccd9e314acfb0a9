using UnityEngine;

public class ctrl_uclabel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Registers the parent label with Ana.
		Ana.ctrl_uclabel=gameObject.GetComponentInParent<UILabel>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
