using UnityEngine;

public class Forthjnd : TouchClass {
		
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
	// The repeated touch check has no effect; the outer check already guarantees this condition.
	if(currTouch==touch2Watch)
	{
	Number_one= FindObjectOfType<JndChange>();
	// Saves 4 as the "jnd" choice and applies it through JndChange.
	PreviewLabs.PlayerPrefs.SetInt("jnd",4);
	Number_one.Jnd(4);
	}
}
}
}
