using UnityEngine;

public class SixJnd : TouchClass {
		
		int jnd;
		JndChange Number_one;
		public Camera MainCamera;
		public AudioClip ButtonClick;
		
		public override void OnTouchBeganTouch()
{
	AudioSource.PlayClipAtPoint(ButtonClick,MainCamera.transform.position);
	touch2Watch=currTouch;
}

public override void OnTouchEnded()
{
if(currTouch==touch2Watch)
{
	Number_one= FindObjectOfType<JndChange>();
	// Saves 6 as the "jnd" choice and applies it through JndChange.
	PreviewLabs.PlayerPrefs.SetInt("jnd",6);
	Number_one.Jnd(6);
}
}
}
