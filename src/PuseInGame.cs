/*
 * Toggles pause when a touch that began on this control also ends on it, showing the settings menu
 * and setting timeScale to 0.
 */
using UnityEngine;

public class PuseInGame : TouchClass
{
bool is_Pause;
public GameObject SettingMeun;
 void Start () {
		// True here means running, so the first completed touch pauses.
		is_Pause = true;
		}
	public override void OnTouchBeganTouch() {
		touch2Watch = TouchClass.currTouch;
		}

	public override void OnTouchEnded() {
		if (TouchClass.currTouch == touch2Watch) {
			if (is_Pause) {  // running..
				SettingMeun.SetActive(true);
				is_Pause = false;  // Puse
				Time.timeScale = 0;
				}
			 else if (!is_Pause) {
			 	// UI Button change with change boolen 
				SettingMeun.SetActive(false);
				is_Pause = true;
				// unPuse
				Time.timeScale = 1f;
				}
			}
		}
}
