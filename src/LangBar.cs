/*
 * A touch button that picks the interface language. Lang says which language this instance stands
 * for. The touch that begins on it is remembered, and when that same touch ends, the choice is
 * saved and this language's arrow is shown while the other is hidden.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LangBar : TouchClass {

	[Range(1,2)]
	public int Lang;
	public GameObject Aarrow1AR;
	public GameObject Aarrow2EN;

	override public void OnTouchBeganTouch(){
		// Only the Arabic and English values record the touch, so other Lang values leave
		// touch2Watch unchanged.
		switch (Lang) 
		{
		case (int)LanguageDisplay.Arabic:
			this.touch2Watch = currTouch;
			break;
		case (int)LanguageDisplay.English:
			this.touch2Watch = currTouch;
			break;
		default:
			break;
		}
	}
	
	override public void OnTouchEnded(){
		switch (Lang) 
		{
		case (int)LanguageDisplay.Arabic:
			// Comparing with the touch recorded at begin keeps a touch that started elsewhere from
			// switching the language.
			if (currTouch == touch2Watch)
			{
				PlayerPrefs.SetInt("Lang",(int)LanguageDisplay.Arabic);
				PlayerPrefs.Flush();
				Aarrow1AR.SetActive(true);
				Aarrow2EN.SetActive(false);
			}
			break;
		case (int)LanguageDisplay.English:
			if (currTouch == touch2Watch)
			{
				PlayerPrefs.SetInt("Lang",(int)LanguageDisplay.English);
				PlayerPrefs.Flush();
				Aarrow2EN.SetActive(true);
				Aarrow1AR.SetActive(false);
				
			}
			break;
		// Any other Lang value saves English and shows its arrow on every touch end, without
		// checking touch2Watch.
		default:
			PlayerPrefs.SetInt("Lang",(int)LanguageDisplay.English);
			PlayerPrefs.Flush();
			Aarrow2EN.SetActive(true);
			Aarrow1AR.SetActive(false);
			break;
		}
	}
}
