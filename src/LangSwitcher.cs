/*
 * A language button: touching plays a click at the camera's position. Releasing stores the
 * configured language under "Lang" in PreviewLabs.PlayerPrefs, shows that language's interface and
 * swaps which icon is visible.
 */
using System;
using UnityEngine;

public class LangSwitcher : TouchClass
{
	public AudioClip ButtonClick;
	public Camera MainCamera;
	public GameObject Interface;
	public GameObject loading;
	public GameObject InterFace_LangAR;
	public GameObject InterFace_LangEN;

	public GameObject ARicon;
	public GameObject EnIcon;

	[Range(1,2)]
	public int Wat_is_Lang;
	
	public override void OnTouchBeganTouch ()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
	}
	
	public override void OnTouchEnded ()
	{
		if(Wat_is_Lang == (int)LanguageDisplay.Arabic)
		{
			PreviewLabs.PlayerPrefs.SetInt("Lang", (int)LanguageDisplay.Arabic);
			// The choice is flushed immediately so it is saved before another scene reads "Lang".
			PreviewLabs.PlayerPrefs.Flush();
			
			InterFace_LangAR.SetActive(true);
			InterFace_LangEN.SetActive(false);
			
			// Only the icon of the language not chosen stays active.
			ARicon.SetActive(false);
			EnIcon.SetActive(true);
		}else 	if(Wat_is_Lang == (int)LanguageDisplay.English){
			PreviewLabs.PlayerPrefs.SetInt("Lang", (int)LanguageDisplay.English);
			PreviewLabs.PlayerPrefs.Flush();
			
			InterFace_LangEN.SetActive(true);
			InterFace_LangAR.SetActive(false);
			
			ARicon.SetActive(true);
			EnIcon.SetActive(false);
		}
	}
}
