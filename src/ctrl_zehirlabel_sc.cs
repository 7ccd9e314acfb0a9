using UnityEngine;

public class ctrl_zehirlabel_sc : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Registers the parent label with Ana.
		Ana.ctrl_zehirlabel=gameObject.GetComponentInParent<UILabel>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
