using UnityEngine;

public class rate_btn_sc : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick(){
		Application.OpenURL ("market://details?id=com.Cybevex.DragonSimulator");
		Ana.as_click1.Play ();

		// Only moves gecis_ilk_m from 0 to 1; any other value is left unchanged.
		if (Ana.gecis_ilk_m == 0) {Ana.gecis_ilk_m = 1;}

		try{
			Asi.Anl("myrek_wdbh", Ana.lev_i.ToString(), SystemInfo.deviceModel);
		}catch (System.Exception e){ Debug.Log(e.ToString()); }

	}

}
