using UnityEngine;

public class rek3_tik_sc : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick(){
		// rek3_no must index both mygames_adres and tiklar, or this throws before counting or
		// opening.
		string logme = "market://details?id="+Ana.mygames_adres [Ana.rek3_no];

		Ana.tiklar[Ana.rek3_no]++;

		Application.OpenURL (logme);

		try{
			Asi.Anl("myrek_3", Ana.mygames_adres [Ana.rek3_no] + Ana.lev_i.ToString(), SystemInfo.deviceModel);
		}catch (System.Exception e){ Debug.Log(e.ToString()); }

	}

}
