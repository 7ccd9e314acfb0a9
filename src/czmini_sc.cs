using UnityEngine;

public class czmini_sc : MonoBehaviour {

	GameObject z;

	// Use this for initialization
	void Start () {
	   z=GameObject.Find("czehir1");	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Follows czehir1 in LateUpdate, so the position is taken after that object's own Update.
		transform.position=z.transform.position;
	}

	void OnTriggerEnter(Collider col){
		
		// Padding keeps Substring(0,5) valid for short names. The listed prefixes are ignored, and
		// any other contact triggers Exp.
		string name=col.name+"12345";
		name=name.Substring(0,5);
		
		if(name=="yilan"){}
		
		else if(name=="aaaaB"){}else

			
			if(name=="Capsu"){}else
			if(name=="Terra"){}else
			if(name=="czehi"){}else


		{z.SendMessage("Exp");}
		
	}//trigger end
}
