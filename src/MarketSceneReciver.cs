/*
 * Prepares the market scene. Awake reads the saved language and coin total, shows the total only
 * if that key exists, and turns on the matching interface. PlayerPrefs is flushed on quit and
 * pause so stored values are kept.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MarketSceneReciver : MonoBehaviour {

	public GUIText _D_ollers_Display;

	int Lang;
	int _D_ollers; 
	

	public GameObject InterfaceArabic;
	public GameObject InterFaceEnglish;
	
	void Awake(){		
		Lang = PlayerPrefs.GetInt ("Lang");
		if (PlayerPrefs.HasKey ("_D_ollers")) {
			_D_ollers = PlayerPrefs.GetInt("_D_ollers");
			_D_ollers_Display.text = _D_ollers.ToString();
		}
		// A Lang matching neither enum value enables no interface at all.
		if(Lang == (int)LanguageDisplay.Arabic){
			InterfaceArabic.SetActive(true);
		}
		if(Lang == (int)LanguageDisplay.English){
			InterFaceEnglish.SetActive(true);
		}	    
	}
	
	public void AddCoins(){

	}
	
	public void AddCoins2(){
		
	}
	
	public void AddCoins3(){
		
	}


	public void OnApplicationQuit () {
		PlayerPrefs.Flush (); // Save data
	}
	
	/// <summary>
	/// Flushing on pause too keeps saved values if a suspended mobile app is closed without a quit
	/// call.
	/// </summary>
	void OnApplicationPause (){
		PlayerPrefs.Flush ();
	}


}
