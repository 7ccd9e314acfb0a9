/*
 * Pause-menu camera popup: registers its UIPopupList with Ana, then stores the chosen item's index
 * as the camera setting.
 */
using UnityEngine;

public class pause_cam_sc : MonoBehaviour {	

	void Awake () {
		Ana.uipoplist_pause_cam = this.gameObject.GetComponent<UIPopupList>();
	}

	void Start(){
		
	}

	void Update(){
	}


	public void XChange()
	{
		if (Ana.ilk_frame_b)
			return;

		// IndexOf returns -1 if the current value is not in items.
		Ana.set_cam = UIPopupList.current.items.IndexOf(UIPopupList.current.value);
		Ana.as_click1.Play() ;
		Ana.pause_set_b = true;
	}

}
