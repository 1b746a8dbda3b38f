/*
 * A back button: touching plays a click sound and remembers the touch. When that same touch ends,
 * the button loads a scene chosen from the current scene's name.
 */
using UnityEngine;

public class BackScript : TouchClass
{
	public AudioClip ButtonClick;

	public override void OnTouchBeganTouch ()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, Vector3.zero);
		touch2Watch = currTouch;
	}
	
	public override void OnTouchEnded (){
		if(currTouch == touch2Watch)
		{
			WhatIsScene ();
		}
	}
	
	void WhatIsScene()
	{
		string scen = Application.loadedLevelName;
		// From "Market", for example, it loads "MotorsCars", and from "MotorsCars" it loads
		// "MainMeun". Any scene not listed here does nothing.
		switch (scen)
		{
		case "MotorsCars":
			Application.LoadLevel("MainMeun");
			break;

		case "Market":
			Application.LoadLevel("MotorsCars");
			break;

		case "MakeYourCars":
			Application.LoadLevel("MotorsCars");
			break;
	
		case "Thanks":
			Application.LoadLevel("MainMeun");
			break;
	
		case "FreeMedals":
			Application.LoadLevel("MotorsCars");
			break;
	
		case "FreeMode":
			Application.LoadLevel("MotorsCars");
			break;
		}
	}
}
