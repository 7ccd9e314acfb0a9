using UnityEngine;

/// <summary>
/// Registers this object with Ana as the pause button sprite.
/// </summary>
public class ctrl_pause_sc : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		Ana.ctrl_pauseSprite=gameObject;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick(){
		Ana.as_click1.Play();
		// Menu state 6 is pause. re_b asks Ana to redraw the menu.
		Ana.m=6; //ana menude pause ya bas
		Ana.re_b=true;
	}
}
