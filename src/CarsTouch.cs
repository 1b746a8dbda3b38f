/*
 * Handles taps on one car button of a selection screen, and CarsNumber picks which car it is.
 * Awake hides LeftRow and reads the saved language, and Start adds a bottom banner ad and preloads
 * an ad. A tap counts only when the touch that ends is the one recorded when the touch began. Cars
 * 0 and 1 load MakeYourCars at once. Cars 2 to 5 load it only when their purchase flag holds the
 * marker value; otherwise the saved balance is compared with the car's price to show either a buy
 * prompt or a not-enough-money message in the saved language.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;


public class CarsTouch : TouchClass {

	public GameObject Scene;	
	public GameObject Loading;	
	public GameObject LeftRow;
	public Camera MainCamera;
	public AudioClip ButtonClick;

	public GameObject MarketIconAR;
	public GameObject MarketIconEN;
	public GameObject Basket;
	public GUIText TextInfo;
	
	/// <summary>
	/// Language code read once in Awake; both message helpers compare it with
	/// LanguageDisplay.Arabic.
	/// </summary>
	private int Lang;
	/// <summary>
	/// Balance read fresh from the "_D_ollers" key on each tap of a paid car; nothing here writes
	/// it back.
	/// </summary>
	private int Medals;

	/// <summary>
	/// Selects the branch in both touch handlers. The slider range matches the six cases, and any
	/// other value makes both switches do nothing.
	/// </summary>
	[Range (0, 5)]
	public int CarsNumber;
	


	
	void Awake() 
	{
		
		LeftRow.SetActive(false);	
		 Lang = PlayerPrefs.GetInt("Lang");	
	}


	
	void Start () {

                StartApp.StartAppWrapper.addBanner(
                    StartApp.StartAppWrapper.BannerType.AUTOMATIC,
                        StartApp.StartAppWrapper.BannerPosition.BOTTOM);
                StartApp.StartAppWrapper.loadAd();	
	
	}

	 public override void OnTouchBeganTouch()
	{

		// Every case records the starting touch the same way, so OnTouchEnded can check that the
		// ending touch is that same one.
		switch (CarsNumber) {
			
		case 0:
		
			touch2Watch = currTouch;

			break;

				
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



		
				
		}


	}

	public override void OnTouchEnded()
	{	

		// An ad is shown and the next one preloaded on every touch end, before the switch runs and
		// whether or not the touch matches.
		StartApp.StartAppWrapper.showAd();
		
                StartApp.StartAppWrapper.loadAd();		

		switch (CarsNumber) {
			
		case 0:
		
			if (currTouch == touch2Watch)
			{ 
				// The loading view is shown and the scene hidden before the level load, and Flush
				// persists the selection before the level changes.
				Loading.SetActive(true);				
				Scene.SetActive(false);	
				PlayerPrefs.SetInt("Cars",0); 
				PlayerPrefs.Flush();
				Application.LoadLevel("MakeYourCars");

			}

			break;

				
		case 1:

		if (currTouch == touch2Watch)
			{ 
				Loading.SetActive(true);
				Scene.SetActive(false);	
				PlayerPrefs.SetInt("Cars", 1); 
				PlayerPrefs.Flush();
				Application.LoadLevel("MakeYourCars");
			
			}  

			break;

				
		case 2:
		
			if (currTouch == touch2Watch)
			{ 
					 Medals = PlayerPrefs.GetInt("_D_ollers");

				// Cars is stored before the ownership check, so it holds this selection even when
				// a prompt appears instead of a level load.
				PlayerPrefs.SetInt("Cars", 2);
				PlayerPrefs.Flush();
				// The car counts as owned only when the flag equals exactly 424037021; any other
				// stored value falls through to the price check.
				if (PlayerPrefs.GetInt("IsCar3_Buy") == 424037021) {
					
					Loading.SetActive(true);
					Scene.SetActive(false);	
					Application.LoadLevel("MakeYourCars");
				}

				else if (Medals >= 15000) {
					// Price 15000: a balance of 15000 or more shows the buy prompt, while 14999
					// reaches the else branch.
					CheakLang_HaveMoney();				
				}

				else {
					CheakLangNotHaveMoney();	
					// Come is reset to 0 only on the not-enough-money path.
					PlayerPrefs.SetInt("Come", 0);  
					PlayerPrefs.Flush();			
				}		
			
			}

			break;


		case 3:
		
			if (currTouch == touch2Watch)
			{ 
					 Medals = PlayerPrefs.GetInt("_D_ollers");

				 PlayerPrefs.SetInt("Cars", 3);
				PlayerPrefs.Flush();
				if (PlayerPrefs.GetInt("IsCar4_Buy") == 424037021) {
					
					Loading.SetActive(true);
					Scene.SetActive(false);	
					Application.LoadLevel("MakeYourCars");
				}

				else if (Medals >= 5000) {
					// Price here is 5000.
					CheakLang_HaveMoney();				
				}

				else {
					CheakLangNotHaveMoney();	
					PlayerPrefs.SetInt("Come", 0);  
					PlayerPrefs.Flush();					
				}		
			
			}

			break;


		case 4:
		
			if (currTouch == touch2Watch)
			{ 

					 Medals = PlayerPrefs.GetInt("_D_ollers");

				 PlayerPrefs.SetInt("Cars", 4);
				PlayerPrefs.Flush();
				if (PlayerPrefs.GetInt("IsCar5_Buy") == 424037021) {
					
					Loading.SetActive(true);				
					Scene.SetActive(false);	
					Application.LoadLevel("MakeYourCars");
				}

				else if (Medals >= 12000) {
					// Price 12000: a balance of 13000 passes here but would fail car 2's 15000
					// check.
					CheakLang_HaveMoney();				
				}

				else {
					CheakLangNotHaveMoney();	
					PlayerPrefs.SetInt("Come", 0);  
					PlayerPrefs.Flush();					
				}		
			
			}
			break;


		case 5:
		
			if (currTouch == touch2Watch)
			{ 
					 Medals = PlayerPrefs.GetInt("_D_ollers");
	
					 PlayerPrefs.SetInt("Cars", 5);
					PlayerPrefs.Flush();
					if (PlayerPrefs.GetInt("IsCar6_Buy") == 424037021) {
						
						Loading.SetActive(true);
						Scene.SetActive(false);				
	
						Application.LoadLevel("MakeYourCars");
					}

					else if (Medals >= 25000) {
						// Price 25000, the highest of the four paid cars.
						CheakLang_HaveMoney();				
					}

					else {
						CheakLangNotHaveMoney();	
						PlayerPrefs.SetInt("Come", 0);  
						PlayerPrefs.Flush();					
					}				
			}
		
			break;


					
				
		}
				
		
}

			
	
	
		




		/// <summary>
		/// Shows the market icon for the language, hides the basket and sets the message; any
		/// language other than Arabic gets the English text.
		/// </summary>
		private void CheakLangNotHaveMoney() { 

		if (Lang == (int)LanguageDisplay.Arabic) {
							MarketIconAR.SetActive(true); 
							Basket.SetActive(false);
							// Arabic text goes through RTL.GetText with Arabic number formatting
							// so it displays right to left.
							TextInfo.text = RTLService.RTL.GetText("تحتاج فلوس أكثر :) " + "يمكنك جمعها "+
						        	"آو الشراء من المتجر" , RTLService.RTL.NumberFormat.ID_Arabic, false);
			 }  

			else {	
							MarketIconEN.SetActive(true); 
							Basket.SetActive(false);
							TextInfo.text = ":( You dont have enough money,\n You can collect more or buy "+
								" from market";

			}  

		
		}




		/// <summary>
		/// Shows the basket, hides only the current language's market icon and asks whether to buy.
		/// </summary>
		private void CheakLang_HaveMoney() { 

			if (Lang == (int)LanguageDisplay.Arabic) {
							Basket.SetActive(true); 
							MarketIconAR.SetActive(false);
							TextInfo.text = RTLService.RTL.GetText("هل تريد الشراء" 
							+ " اضغط على السلة" , RTLService.RTL.NumberFormat.ID_Arabic, false);
					
				
				 }  

			else {	
						Basket.SetActive(true); 
							MarketIconEN.SetActive(false);

						TextInfo.text = "Do you want buy it " + "click on basket";
			}  

	
		}
}
