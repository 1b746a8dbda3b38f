/*
 * On a tap that begins and ends with the same touch, loads the scene named "Setting".
 */
using UnityEngine;

public class SettingGo : TouchClass
{
	public override void OnTouchBeganTouch ()
	{
		touch2Watch = TouchClass.currTouch;
	}
	public override void OnTouchEnded ()
	{
		if(TouchClass.currTouch == touch2Watch)
		{
			Application.LoadLevel("Setting");
		}
	}
}
