/*
 * An in-game menu item whose action comes from MeunItem, run only when the touch that began on it
 * is the one released. Items 1 to 3 reset the time scale, flush prefs and load "MotorsCars",
 * "Market" or the current scene. Item 4 hides the settings menu and resumes, and item 5 toggles
 * pause.
 */
using UnityEngine;

using System;

public class MeunScriptInGame : TouchClass
{
	public GameObject SettingMeun;
	public GameObject AR;
	public GameObject EN;
	private int Lang;
	
	[Range(1,5)]
	public int MeunItem;
	
	/// <summary>
	/// True means the game is running, so the first item-5 press pauses.
	/// </summary>
	private bool is_Pause = true;

	void Start()
	{
		Lang = PreviewLabs.PlayerPrefs.GetInt("Lang");
		// Any stored value other than Arabic, English included, hides AR instead.
		if(Lang == (int)LanguageDisplay.Arabic)
		{
			EN.SetActive(false);
		} else
		{
			AR.SetActive(false);
		}
	}

	public override void OnTouchBeganTouch()
	{
		// Values outside 1 to 5 record no touch.
		switch (MeunItem)
		{
		case 1:
			touch2Watch = currTouch;
			break;
		case 2:
			touch2Watch = currTouch;
			break;
		case 3:
			touch2Watch = currTouch;
			break;
		case 4:
			touch2Watch = currTouch;
			break;
		case 5:
			touch2Watch = currTouch;
			break;
		default:
			break;
		}
	}

	public override void OnTouchEnded ()
	{
		// This repeats Start's language hiding on every release.
		if(Lang == (int)LanguageDisplay.Arabic)
		{
			EN.SetActive(false);
		} else
		{
			AR.SetActive(false);
		}
		switch (MeunItem)
		{
		case 1:
			if(currTouch == touch2Watch)
			{
				// Time.timeScale is global and survives a scene load, so it is reset here in case
				// the pause menu set it to 0.
				Time.timeScale = 1f;
				PreviewLabs.PlayerPrefs.Flush();
				
				Application.LoadLevel("MotorsCars");
			}
			break;
		case 2:
			if(currTouch == touch2Watch)
			{
				Time.timeScale = 1f;
				
				PreviewLabs.PlayerPrefs.Flush();
				Application.LoadLevel("Market");
			}
			break;
		case 3:
			if(currTouch == touch2Watch)
			{
				Time.timeScale = 1f;
				PreviewLabs.PlayerPrefs.Flush();
				
				
				// Reloading the loaded scene restarts it.
				Application.LoadLevel(Application.loadedLevelName);
			}
			break;
		case 4:
			if(currTouch == touch2Watch)
			{
				SettingMeun.SetActive(false);
				Time.timeScale = 1f;
			}
			break;
		case 5:
			if(currTouch == touch2Watch)
			{
				if(is_Pause)
				{
					SettingMeun.SetActive(true);
					is_Pause = false;
					// A time scale of 0 freezes time-scaled updates while the menu is open.
					Time.timeScale = 0f;
				} else if(!is_Pause)
				{
					SettingMeun.SetActive(false);
					is_Pause = true;
					Time.timeScale = 1f;
				}
			}
			break;
		default:
			break;
		}
	}
}
