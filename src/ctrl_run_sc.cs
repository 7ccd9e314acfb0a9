using UnityEngine;

public class ctrl_run_sc : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Walk is held only while the button is pressed down.
	/// </summary>
	void OnPress(bool isDown){
		if(isDown){
			Ana.ctrl_walk_b=true;
		}else{
			Ana.ctrl_walk_b=false;
		}

	}
}
