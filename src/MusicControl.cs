/*
 * Touching this control selects one of three music options set by WitchControl: it shows the
 * matching arrow, turns on at most one of the two music objects, and saves the choice under
 * "MusicCtrl".
 */
using UnityEngine;

public class MusicControl : TouchClass {
	public GameObject Arrow3;
	public GameObject Arrow4;
	public GameObject Arrow5;
	public GameObject FahdMusic;
	public GameObject SalahMusic;
	int CarConrtoltype;
	[Range(1,3)]
	public int WitchControl;

	public override void OnTouchBeganTouch() {
		Music_Control();
	}
	void Music_Control(){
	// Values outside 1 to 3 match no case and change nothing.
	switch(WitchControl){
		case 1:
		Arrow3.SetActive(true);
		Arrow4.SetActive(false);
		Arrow5.SetActive(false);
		FahdMusic.SetActive(true);
		SalahMusic.SetActive(false);
		PreviewLabs.PlayerPrefs.SetInt("MusicCtrl", 1);
        PreviewLabs.PlayerPrefs.Flush();
		break;
		case 2:
		Arrow4.SetActive(true);
		Arrow3.SetActive(false);
		Arrow5.SetActive(false);
		FahdMusic.SetActive(false);
		SalahMusic.SetActive(true);
		PreviewLabs.PlayerPrefs.SetInt("MusicCtrl", 2);
        PreviewLabs.PlayerPrefs.Flush();
		break;
		case 3:
		Arrow5.SetActive(true);
		Arrow4.SetActive(false);
		Arrow3.SetActive(false);
		FahdMusic.SetActive(false);
		// Option 3 activates neither music object.
		SalahMusic.SetActive(false);
		PreviewLabs.PlayerPrefs.SetInt("MusicCtrl", 3);
        PreviewLabs.PlayerPrefs.Flush();
		break;
	}
}
}
