using UnityEngine;

/// <summary>
/// Registers the child energy slider with Ana so it can be reached globally.
/// </summary>
public class ctrl_enerji_sc : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Ana.ctrl_enerji=gameObject.GetComponentInChildren<UISlider>();

		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
