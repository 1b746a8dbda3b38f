/*
 * A left-menu button with three roles set by LeftMun: 1 shows the first row and the free-mode
 * panel, 2 shows the second row and the timed levels, and 3 loads the MakeYourCars scene. Awake
 * turns on the Arabic or English label from the saved Lang. A role runs only when the ending touch
 * is the one that began here.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LevelsMunLeft : TouchClass {

	public GameObject Raw1;
	public GameObject Raw2;

	public GameObject FreeModShow;
	public GameObject TimeLevles;

	public GameObject LeftMunAR;
	public GameObject LeftMunEN;

	[Range(1,3)]
	public int LeftMun; 

	void Awake(){

		int  Lang = PlayerPrefs.GetInt("Lang");
		// A missing or unknown Lang value falls back to the English label. Only one label is
		// activated here, and neither is switched off.
		switch (Lang) 
		{
		case (int)LanguageDisplay.Arabic:
			LeftMunAR.SetActive(true);
			break;
		case (int)LanguageDisplay.English:
			LeftMunEN.SetActive(true);
			break;
		default:
			LeftMunEN.SetActive(true);
			break;
		}
	}

	override public void OnTouchBeganTouch(){
		switch (LeftMun) 
		{
		case 1:
			this.touch2Watch = currTouch;
			break;
		case 2:
			this.touch2Watch = currTouch;
			break;
		case 3:
			this.touch2Watch = currTouch;
			break;
		default:
			break;
		}
	}

	override public void OnTouchEnded(){
		switch (LeftMun) 
		{
		case 1:
			if (currTouch == touch2Watch)
			{
				// Each role flips both the row and the panel, so one row and its matching panel
				// are visible after either touch.
				Raw2.SetActive(false);
				Raw1.SetActive(true);
				FreeModShow.SetActive(true);
				TimeLevles.SetActive(false);
			}
			break;
		case 2:
			if (currTouch == touch2Watch)
			{
				Raw1.SetActive(false);
				Raw2.SetActive(true);
				TimeLevles.SetActive(true);
				FreeModShow.SetActive(false);
				
			}
			break;
		case 3:
			if (currTouch == touch2Watch)
      {
					Application.LoadLevel("MakeYourCars");
			}
			break;

		default:
			break;
			
		}
	}

}
