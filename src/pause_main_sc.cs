/*
 * Click handler that clears Ana's mode values, restores normal time scale, disables play_cam and
 * saves settings if changed.
 */
using UnityEngine;

public class pause_main_sc : MonoBehaviour {

	void Start () {}
	void Update () {}

		void OnClick(){

		Ana.m = 0;
		Ana.m4a = Ana.m7a = Ana.m5b = Ana.m5a = 0;
		


		Ana.re_b = true;


		Time.timeScale = 1;
		Ana.play_cam.enabled = false;
		Ana.gecis_timer_c = 30;

		// Saves only when a pause control flagged a change, then clears the flag.
		if (Ana.pause_set_b){
			Ana.pause_set_b = false;
			Ana.SaveSet();
		}
	}

}
