/*
 * On Awake, shows Arrow1 when the saved "Lang" id is Arabic, and Arrow2 for English or any other
 * value.
 */
using UnityEngine;

public class ReciverMainMun : MonoBehaviour {
	
	
	public GameObject Arrow1;
	public GameObject Arrow2;

	void Awake () {
		
		int IDlang= PreviewLabs.PlayerPrefs.GetInt("Lang");
		switch(IDlang)
		{
		case (int)LanguageDisplay.Arabic:
			Arrow1.SetActive(true);	
			break;
		case (int)LanguageDisplay.English:
			Arrow2.SetActive(true);	
			break;
		default :
			Arrow2.SetActive(true);	
			break;
		}
	}

}
