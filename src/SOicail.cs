/*
 * On Awake, shows the Arabic object if the stored language is Arabic, otherwise the English one.
 */
using UnityEngine;

public class SOicail : MonoBehaviour {
	public GameObject TWar;
	public GameObject TWen;
	int Lang;
	void Awake () {
	Lang = PreviewLabs.PlayerPrefs.GetInt("Lang");
		if(Lang == (int)LanguageDisplay.Arabic){
		TWar.SetActive(true);	
		}
		else {
		TWen.SetActive(true);	
		}
		}

}
