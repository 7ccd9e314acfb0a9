using UnityEngine;

public class ctrl_uc_sc : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	  
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Attack is held only while the button is pressed down.
	/// </summary>
	void OnPress(bool isDown){
		if(isDown){
			Ana.ctrl_attack_b=true;
		}else{
			Ana.ctrl_attack_b=false;
		}
	}
}
