/*
 * Pause sound slider: copies its value to Ana's sound setting and the settings slider, applies it,
 * marks settings changed.
 */
using UnityEngine;

public class pause_sound_sc : MonoBehaviour {

	void Start () {}
	void Update () {}

	public void Degisti(){
		UISlider bakilan = this.gameObject.GetComponentInChildren<UISlider>();

		Ana.set_sound = bakilan.value;
		Ana.Slider_sound_sets.value = bakilan.value;
		Ana.SetSound();
		Ana.pause_set_b = true;
	}

	public void Tiklandi(){
		Ana.as_click1.Play() ;
	}
}
