using UnityEngine;

/// <summary>
/// Level button for a level select menu; PayLevel_Numbers picks which level this button opens, and
/// levels above 1 need the saved "LevelNumber" to be at least that number.
/// </summary>
public class PayLevels : TouchClass {

	[Range(1,6)] public int PayLevel_Numbers;
	
	int LevelNumber;
	public AudioClip ButtonClickUnavailabel;
	public Texture2D Openlevel;
	public GameObject Loading;
	public GoogleMobileAdsDemoScript Adds;
	// Use this for initialization
	void Start () {
	 // With no saved "LevelNumber", the field stays 0, so only level 1 can be loaded and no buttons
	 // are unlocked here.
	 if(PreviewLabs.PlayerPrefs.HasKey ("LevelNumber")){
			 LevelNumber=  PreviewLabs.PlayerPrefs.GetInt("LevelNumber");
			if(LevelNumber>1){
				// Unlocks buttons 2..LevelNumber by looking up objects named "2", "3" and so on;
				// for example, LevelNumber=4 shows buttons 2, 3 and 4. Each name must exist in the
				// scene or levelButton is null.
				for (int i = 2; i <= LevelNumber; i++) {
					
					GameObject levelButton = GameObject.Find(i.ToString());
							levelButton.SetActive(true);
							levelButton.guiTexture.texture = Openlevel;
				}
			}
			else{
				
			}
	 }
        	
	}
	
	/// <summary>
	/// Records the touch that began on this button so OnTouchEnded only acts when the same touch is
	/// released.
	/// </summary>
	public override void OnTouchBeganTouch()
	{   switch(PayLevel_Numbers)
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
			
		case 6:
			touch2Watch = currTouch;   
			break;
			
			default:
			
			break;
	 }
	}
	
	public override void OnTouchEnded()
	{
		// The interstitial is requested on every release, even when the touch does not match or
		// the level is locked.
		Adds.ShowInterstitial();
		GameObject sceneBlock = GameObject.Find("Scene");
		switch(PayLevel_Numbers)
	 {
		 case 1:
		  // Level 1 is always open and needs no check against LevelNumber.
		  if(currTouch==touch2Watch)
		  {
			  Loading.SetActive(true);
			  sceneBlock.SetActive(false);
			  Application.LoadLevel("1");
		  }
		 break;
		 case 2:
		  if(currTouch==touch2Watch)
		  {
			// LevelNumber comes from Start, so a level unlocked after this scene loaded is not seen
			// until the scene reloads.
			if(LevelNumber>=2)
			{
				Loading.SetActive(true);
				sceneBlock.SetActive(false);
			  Application.LoadLevel("2");
			}
			  else
			  {
				  AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, Vector3.zero);
			  }
		  }
		 break;
		 case 3:
		  if(currTouch==touch2Watch)
		  {
			if(LevelNumber>=3)
			{
				Loading.SetActive(true);
				sceneBlock.SetActive(false);
			  	Application.LoadLevel("3");
			}
			  else
			  {
				  AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, Vector3.zero);
			  }
		  }
		 break;
		 case 4:
		  if(currTouch==touch2Watch)
		  {
			if(LevelNumber>=4)
			{
				Loading.SetActive(true);
				sceneBlock.SetActive(false);
			  	Application.LoadLevel("4");
			}
			  else
			  {
				  AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, Vector3.zero);
			  }
		  }
		 break;
		 case 5:
		  if(currTouch==touch2Watch)
		  {
			if(LevelNumber>=5)
			{
				Loading.SetActive(true);
				sceneBlock.SetActive(false);
			  	Application.LoadLevel("5");
			}
			  else
			  {
				  AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, Vector3.zero);
			  }
		  }
		 break;
		 case 6:
		  if(currTouch==touch2Watch)
		  {
			if(LevelNumber>=6)
			{
				Loading.SetActive(true);
				sceneBlock.SetActive(false);
			  	Application.LoadLevel("6");
			}
			  else
			  {
				  AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, Vector3.zero);
			  }
		  }
		 break;
		 default:
		 break;
		 
	 }
		
	}
}
