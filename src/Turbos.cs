/*
 * Sells three kinds of turbo in a shop. Start loads the saved turbo counts and shows them. Each
 * time a touch that began here ends, the saved money is read again. If it covers the price (5000,
 * 20000 or 80000 for TurboNumber 1, 2 or 3), one turbo is added, the price is subtracted, the
 * labels are updated and both values are saved. When money is short, it plays TurboNomoney and
 * shows the Arabic or English market object according to the saved language.
 */
using UnityEngine;

public class Turbos : TouchClass {

	public AudioClip TurboBuy;
	public AudioClip TurboNomoney;
	 int Turbo1Count;
	 int Turbo2Count;
	 int Turbo3Count;
	[Range(1,3)]public int TurboNumber;
	public GUIText Turbo1Text;
	public GUIText Turbo2Text;   
	public GUIText Turbo3Text;
	public GUIText Money;
	 int _D_ollers;
	public GameObject MarketAR;
	public GameObject MarktEN;
	int Lang;
	
		
	public override void OnTouchBeganTouch()
	{
			touch2Watch = currTouch;
	}

	
	/// <summary>
	/// The Money label is not set here; it is first written when a purchase succeeds.
	/// </summary>
	void Start () {
		
		_D_ollers=PreviewLabs.PlayerPrefs.GetInt("_D_ollers");
		Turbo1Count=PreviewLabs.PlayerPrefs.GetInt("Turbo1Count");
		Turbo2Count=PreviewLabs.PlayerPrefs.GetInt("Turbo2Count");
		Turbo3Count=PreviewLabs.PlayerPrefs.GetInt("Turbo3Count");   
		
		
		Turbo1Text.text=Turbo1Count.ToString();
		Turbo2Text.text=Turbo2Count.ToString();
		Turbo3Text.text=Turbo3Count.ToString();
		
		Lang=PreviewLabs.PlayerPrefs.GetInt("Lang");
		
		
		
	}
	public override void OnTouchEnded()
	{
		// Money is read again on each release, so a balance changed elsewhere after Start is used;
		// the turbo counts are not read again.
		_D_ollers=PreviewLabs.PlayerPrefs.GetInt("_D_ollers");
		// There is no default case, so a TurboNumber outside 1 to 3 does nothing.
		switch(TurboNumber)
		{
		case 1:
			if(currTouch==touch2Watch)
			{
			 if(_D_ollers>=5000)
				{
		     	
				Turbo1Count+=1;
				Turbo1Text.text=Turbo1Count.ToString();
				PreviewLabs.PlayerPrefs.SetInt("Turbo1Count",Turbo1Count);
				
				// For example, a balance of 12000 becomes 7000; this value is saved and flushed
				// together with the new count.
				_D_ollers= _D_ollers-5000;
				Money.text=_D_ollers.ToString();
				PreviewLabs.PlayerPrefs.SetInt("_D_ollers",_D_ollers);
				PreviewLabs.PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(TurboBuy, Vector3.zero);
					
				}
				else
				{
					
					AudioSource.PlayClipAtPoint(TurboNomoney, Vector3.zero);
					// Any language id other than Arabic, including when none is saved, shows the
					// English market.
					if(Lang==(int)LanguageDisplay.Arabic)
					{
					MarketAR.SetActive(true);	
					}
					else
					{
					MarktEN.SetActive(true);	
					}
				}
			}
				break;
		case 2:
			if(currTouch==touch2Watch)
			{
			 if(_D_ollers>=20000)
				{
		     	
				Turbo2Count+=1;
				Turbo2Text.text=Turbo2Count.ToString();
				PreviewLabs.PlayerPrefs.SetInt("Turbo2Count",Turbo2Count);
				
				_D_ollers= _D_ollers-20000;
				Money.text=_D_ollers.ToString();
				PreviewLabs.PlayerPrefs.SetInt("_D_ollers",_D_ollers);
				PreviewLabs.PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(TurboBuy, Vector3.zero);
					
				}
				else
				{
					
					AudioSource.PlayClipAtPoint(TurboNomoney, Vector3.zero);
					if(Lang==(int)LanguageDisplay.Arabic)
					{
					MarketAR.SetActive(true);	
					}
					else
					{
					MarktEN.SetActive(true);	
					}
				}
			}
				break;
		case 3:
			if(currTouch==touch2Watch)
			{
			 if(_D_ollers>=80000)
				{
		     	
				Turbo3Count+=1;
				Turbo3Text.text=Turbo3Count.ToString();
				PreviewLabs.PlayerPrefs.SetInt("Turbo3Count",Turbo3Count);
				
				_D_ollers= _D_ollers-80000;
				Money.text=_D_ollers.ToString();
				PreviewLabs.PlayerPrefs.SetInt("_D_ollers",_D_ollers);
				PreviewLabs.PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(TurboBuy, Vector3.zero);
					
				}
				else
				{
					
					AudioSource.PlayClipAtPoint(TurboNomoney, Vector3.zero);
					if(Lang==(int)LanguageDisplay.Arabic)
					{
					MarketAR.SetActive(true);	
					}
					else
					{
					MarktEN.SetActive(true);	
					}
				}
			}
				break;
		}
	}
}
