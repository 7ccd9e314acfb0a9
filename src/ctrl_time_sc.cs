using UnityEngine;

public class ctrl_time_sc : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Registers the parent timer label with Ana.
		Ana.ctrl_time=gameObject.GetComponentInParent<UILabel>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
