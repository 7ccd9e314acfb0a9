using UnityEngine;
using System;

public class dhrek_sc : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick(){

		Application.OpenURL("market://details?id=com.cybevex.dinosaur.arrow.bow");
		Ana.as_click1.Play();

		// Marks only the first visit to the store page.
		if(Ana.gecis_ilk_m==0){Ana.gecis_ilk_m=1;}


		// Analytics failure is logged so the click still completes.
		try{
			Asi.Anl("myrekb_aohdh", Ana.lev_i.ToString(),SystemInfo.deviceModel);
		}catch(Exception e) { Debug.Log(e.ToString()); }
	}
}
