using UnityEngine;

public class ctrl_resume_sc : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick(){
		Ana.as_click1.Play();
		Ana.m=5;//resuma bas
		Ana.re_b=true;
		Ana.m5a=1;
		// Pending settings are saved once on resume, then the flag is cleared.
		if(Ana.pause_set_b){Ana.pause_set_b=false;Ana.SaveSet();}
	}
}
