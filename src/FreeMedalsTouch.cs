/*
 * Plays a click on touch start; when that same touch ends, it starts loading the "FreeMedals"
 * scene, shows the Loading object and hides Scene.
 */
using UnityEngine;

public class FreeMedalsTouch : TouchClass {
	
	public GameObject Loading;
	public GameObject Scene;
	public AudioClip ButtonClick;
	
	public override void OnTouchBeganTouch()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, Vector3.zero);
		touch2Watch = currTouch; 
			
	}
	public override void OnTouchEnded()
	{
		
		if(currTouch==touch2Watch)
		{
			
			Application.LoadLevel("FreeMedals");
			Loading.SetActive(true);
			Scene.SetActive(false);
			
		}
			
	}
}
