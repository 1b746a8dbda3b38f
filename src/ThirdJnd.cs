/*
 * Plays a click at the camera on touch start; when that same touch ends, it saves 3 under "jnd"
 * and passes 3 to the scene's JndChange.
 */
using UnityEngine;

public class ThirdJnd : TouchClass {
		
		int jnd;
		JndChange jndChange;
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
	// The JndChange is looked up again on each release, not cached from an earlier touch.
	jndChange= FindObjectOfType<JndChange>();
	PreviewLabs.PlayerPrefs.SetInt("jnd",3);
	jndChange.Jnd(3);
}
}
}
