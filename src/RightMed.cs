/*
 * Steps through a medal tier display, advancing one tier per touch up to tier 3, with label text
 * in Arabic or English depending on the stored language. Progress lives in the "Medals"
 * preference, which Start resets to 0, so each scene load begins again at tier 0.
 * MedalsListClass.MedallsArray must hold at least four objects, since indexes 0 to 3 are used.
 */
using UnityEngine;
using RTLService;
public class RightMed : TouchClass {
    public Camera MainCamera;
    public AudioClip ButtonClick;
    public AudioClip ButtonClickEnd;
    public MedalsList MedalsListClass;
	public GUIText Medinfo;
     /// <summary>
     /// Highest tier; when the stored value is already 3, a touch does nothing at all.
     /// </summary>
     int MaxMedalsArray = 3;
	 int i =0;
	 int Lang;
	public RTL.NumberFormat NumberFormat = RTL.NumberFormat.LATIN;
	void Start() {
			PreviewLabs.PlayerPrefs.SetInt("Medals", 0);
			// Language is read once here and passed to MedalsAndMedalsInfo on every touch, so a
			// change of Lang takes effect only after Start runs again.
			Lang = PreviewLabs.PlayerPrefs.GetInt("Lang");
		 if(Lang == (int)LanguageDisplay.Arabic) {
			 // RTL.GetText formats the Arabic label using NumberFormat, which defaults to Latin
			 // digits.
			 Medinfo.text = RTL.GetText(" 10,000 ميدالية",NumberFormat,true,0);
		 } else{
			Medinfo.text = "Tiny bundle 10,000 Medals";
		 }	
	 }

	//place on mousedown 
	public override void OnTouchBeganTouch() {
		MedalsAndMedalsInfo(Lang);
	}
	
	void MedalsAndMedalsInfo(int Lang){
		if(Lang == (int)LanguageDisplay.Arabic) {
		i = PreviewLabs.PlayerPrefs.GetInt("Medals");
		// Example: stored 1 passes the check, becomes 2, hides tier 1, shows tier 2 and saves 2.
		if (i < MaxMedalsArray) {
			MedalsListClass.MedallsArray[0].SetActive(false);
			i++; 
			switch (i) {
				 case 1:
					MedalsListClass.MedallsArray[1].SetActive(true);
					MedalsListClass.MedallsArray[0].SetActive(false);
					Medinfo.text = RTL.GetText( "100,000 ميدالية",NumberFormat,true,0);
					PreviewLabs.PlayerPrefs.SetInt("Medals", 1);
					PreviewLabs.PlayerPrefs.Flush();
					 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
					break;
							case 2:
					MedalsListClass.MedallsArray[1].SetActive(false);
					MedalsListClass.MedallsArray[2].SetActive(true);
					Medinfo.text = RTL.GetText("500,000 ميدالية",NumberFormat,true,0);
					PreviewLabs.PlayerPrefs.SetInt("Medals", 2);
					PreviewLabs.PlayerPrefs.Flush();
					 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
					break;
							 case 3:
					MedalsListClass.MedallsArray[2].SetActive(false);
					MedalsListClass.MedallsArray[3].SetActive(true);
					Medinfo.text = RTL.GetText("1,000,000 ميدالية",NumberFormat,true,0);
					PreviewLabs.PlayerPrefs.SetInt("Medals", 3);
					PreviewLabs.PlayerPrefs.Flush();
					 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
					break;
				// Reached only when the incremented value is 0 or below, since stored values of 3
				// or more skip the switch.
				default:
					 // locked yet
					AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
					break;
							}
						}
					} else{
						// The English branch repeats the same tier steps with fixed English labels
						// instead of RTL-formatted Arabic text.
						i = PreviewLabs.PlayerPrefs.GetInt("Medals");
		if (i < MaxMedalsArray) {
			MedalsListClass.MedallsArray[0].SetActive(false);
			i++; 
			switch (i) {
				 case 1:
					MedalsListClass.MedallsArray[1].SetActive(true);
					MedalsListClass.MedallsArray[0].SetActive(false);
					Medinfo.text = "Bag of bundle 100,000 Medals";
					PreviewLabs.PlayerPrefs.SetInt("Medals", 1);
					PreviewLabs.PlayerPrefs.Flush();
					 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
					break;
							case 2:
					MedalsListClass.MedallsArray[1].SetActive(false);
					MedalsListClass.MedallsArray[2].SetActive(true);
					Medinfo.text = "Silver bundle 500,000 Medals";
					PreviewLabs.PlayerPrefs.SetInt("Medals", 2);
					PreviewLabs.PlayerPrefs.Flush();
					 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
					break;
							 case 3:
					MedalsListClass.MedallsArray[2].SetActive(false);
					MedalsListClass.MedallsArray[3].SetActive(true);
					Medinfo.text = "Gold bundle 1,000,000 Medals";
					PreviewLabs.PlayerPrefs.SetInt("Medals", 3);
					PreviewLabs.PlayerPrefs.Flush();
					 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
					break;
				default:
					 // locked yet
					AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
					break;
							}
						}
					}
				}
}
