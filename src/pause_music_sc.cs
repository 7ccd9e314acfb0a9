/*
 * Pause music slider: copies its value to Ana's music setting and the settings slider, applies it,
 * marks settings changed.
 */
using UnityEngine;

public class pause_music_sc : MonoBehaviour {

	void Start () {}
	void Update () {}

	public void Degisti(){
		UISlider bakilan = this.gameObject.GetComponentInChildren<UISlider>();

		Ana.set_music = bakilan.value;
		Ana.Slider_music_sets.value = bakilan.value;
		Ana.SetMusic();
		Ana.pause_set_b = true;
	}

	public void Tiklandi(){
		Ana.as_click1.Play() ;
	}
}
