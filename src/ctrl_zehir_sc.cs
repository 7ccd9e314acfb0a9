using UnityEngine;

public class ctrl_zehir_sc : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sets a flag that Ana consumes.
	/// </summary>
	public void OnClick(){
		Ana.ctrl_paw_b=true;
		Debug.Log("click");
	}
}
