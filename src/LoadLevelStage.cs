/*
 * Decides what a tap does for the car index stored in the "Car" key. Free cars go straight to
 * StagesMenu, and bought cars do the same after hiding Scene. Unbought cars open the PopupIcons
 * panel. The panel shows the basket buttons when the balance meets that car's threshold, or the
 * market buttons and a message when it does not, in Arabic or English per the "Lang" value read in
 * Start. Nothing is deducted here; the popup only offers the next step.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LoadLevelStage : TouchClass
{
    public Camera MainCamera;
    public AudioClip ButtonClick;
    public GameObject Scene;
    public GameObject MarketIconAR;
    public GameObject MarketIconEN;
    public GameObject CloseMarket;
    public GameObject Basket;
    public GameObject BasketClose;
    public GUIText TextInfo;
    public GameObject PopupIcons;
    public GameObject loading;
    /// <summary>
    /// Balance read once in Start. It stays 0 if the "_D_ollers" key is missing, so every threshold
    /// check then fails.
    /// </summary>
    private int Medals;
    /// <summary>
    /// Language code from "Lang", compared with LanguageDisplay.Arabic; any other value takes the
    /// English branch.
    /// </summary>
    private int Lang;
    /// <summary>
    /// Start runs before any tap, so Medals and Lang are ready when Cars is called.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.HasKey("_D_ollers"))
        {
            Medals = PlayerPrefs.GetInt("_D_ollers");
           
        }
        Lang = PlayerPrefs.GetInt("Lang");
    }
 
    //On Touch Screen Down
    public override void OnTouchBeganTouch()
    {

        // The click plays on press, before it is known whether the release will count.
        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
        touch2Watch = currTouch;
    }

    //On Touch Screen Up
    public override void OnTouchEnded()
    {

        // Only a release of the touch recorded on press runs Cars; any other release does nothing.
        if (currTouch == touch2Watch)
        {
            Cars();
        }
    }

  //Cars
    void Cars()
    {
        // Indexes without a case, such as 18, leave the screen unchanged.
        int Car = PlayerPrefs.GetInt("Car");
        switch (Car)
        {
            // These indexes need no purchase: preferences are flushed, loading is shown and
            // StagesMenu loads without hiding Scene.
            case 0:
            case 1:
            case 4:
            case 12:
            case 13:
            case 14:
                {
                    // Flush writes any pending preference changes before the scene switch.
                    PlayerPrefs.Flush();
                   
                    loading.SetActive(true);
                    Application.LoadLevel("StagesMenu");

                    break;


                }
            //Car 2
            case 2:
                {
                    // Ownership needs both the key and the exact marker value; any other stored
                    // number counts as not bought. With 45000 medals and no marker, 45000 >= 40000
                    // takes the basket branch; with 39999, the market branch runs.
                    if (PlayerPrefs.HasKey("IsCar2_Buy") && PlayerPrefs.GetInt("IsCar2_Buy") == 424037021)
                    {
                        // Scene is hidden only on the bought path; free cars keep it active while
                        // loading.
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 40000)
                    {
                        // The popup is shown first, then the helper picks which buttons inside it
                        // are visible.
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        // "Come" is set to 0 and flushed only on the not-enough-medals path.
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }
            //Car 3
            case 3:
                {
                    // Car 3 follows the car 2 pattern with a 50000 threshold; exactly 50000 is
                    // enough, since the test is >=.
                    if (PlayerPrefs.HasKey("IsCar3_Buy") && PlayerPrefs.GetInt("IsCar3_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 50000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }
            //Car 5
            case 5:
                {
                    // Car 5 needs 20000, the lowest threshold among the priced cars here.
                    if (PlayerPrefs.HasKey("IsCar5_Buy") && PlayerPrefs.GetInt("IsCar5_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 20000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;

                }
            //Car 6
            case 6:
                {
                    // Car 6 needs 55000; a balance of 54999 shows the market message instead of
                    // the basket.
                    if (PlayerPrefs.HasKey("IsCar6_Buy") && PlayerPrefs.GetInt("IsCar6_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 55000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;

                }
            //Car 7

            case 7:
                {
                    // Car 7 needs 60000. A bought car skips the balance check entirely, so the
                    // balance does not matter once the marker is stored.
                    if (PlayerPrefs.HasKey("IsCar7_Buy") && PlayerPrefs.GetInt("IsCar7_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 60000)
                    {
                             PopupIcons.SetActive(true);
                             CheakLang_HaveMoney();
                     }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }
            //Car 8
            case 8:
                {
                    // Car 8 needs 65000; with 70000 medals and no marker, the basket branch runs.
                    if (PlayerPrefs.HasKey("IsCar8_Buy") && PlayerPrefs.GetInt("IsCar8_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 65000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }
            // Car 9
            case 9:
                {
                    // Cars 9 and 10 share the 30000 threshold but keep separate purchase keys, so
                    // owning one does not unlock the other.
                    if (PlayerPrefs.HasKey("IsCar9_Buy") && PlayerPrefs.GetInt("IsCar9_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 30000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }
            // Car 10
            case 10:
                {
                    // Car 10 checks IsCar10_Buy; like car 9, it needs 30000.
                    if (PlayerPrefs.HasKey("IsCar10_Buy") && PlayerPrefs.GetInt("IsCar10_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 30000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }
            // Car 11 
            case 11:
                {
                    // Car 11 needs 100000, so 99999 medals still shows the market message.
                    if (PlayerPrefs.HasKey("IsCar11_Buy") && PlayerPrefs.GetInt("IsCar11_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 100000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }
            // Car 15
            case 15:
                {
                    // Car 15 reuses car 2's 40000 threshold with its own key, IsCar15_Buy.
                    if (PlayerPrefs.HasKey("IsCar15_Buy") && PlayerPrefs.GetInt("IsCar15_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 40000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }
            // Car 16
            case 16:
                {
                    // Car 16 has the highest threshold here, 500000.
                    if (PlayerPrefs.HasKey("IsCar16_Buy") && PlayerPrefs.GetInt("IsCar16_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 500000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }
            // Car 17
            case 17:
                {
                    // Car 17 needs 80000 and is the last handled index; 12 to 14 are free above.
                    if (PlayerPrefs.HasKey("IsCar17_Buy") && PlayerPrefs.GetInt("IsCar17_Buy") == 424037021)
                    {
                        Scene.SetActive(false);
                        loading.SetActive(true);
                        Application.LoadLevel("StagesMenu");
                    }
                    else if (Medals >= 80000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);
                        CheakLangNotHaveMoney();
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                    break;
                }

        }
   }
    /// <summary>
    /// Sets up the market path. It shows the market icon for the current language plus CloseMarket,
    /// hides both basket buttons and writes the not-enough-medals message into TextInfo. Arabic
    /// text goes through RTLService.RTL.GetText with English digits before display.
    /// </summary>
    void CheakLangNotHaveMoney()
    {
        if (Lang == (int)LanguageDisplay.Arabic)
        {
            MarketIconAR.SetActive(true);
            CloseMarket.SetActive(true);
            Basket.SetActive(false);
            BasketClose.SetActive(false);
            TextInfo.text = RTLService.RTL.GetText("تحتاج لميداليات أكثر :) يمكنك جمعها آو الشراء من المتجر", RTLService.RTL.NumberFormat.English, false, 0);
        }
        else
        {
            MarketIconEN.SetActive(true);
            CloseMarket.SetActive(true);
            Basket.SetActive(false);
            BasketClose.SetActive(false);
            // The English message contains a line break, so TextInfo shows it on two lines.
            TextInfo.text = ":( You dont have enough medals to buy this car,\n You can collect more or buy  from market";

        }
    }
    /// <summary>
    /// Opposite of CheakLangNotHaveMoney: shows Basket and BasketClose, hides the market icon and
    /// CloseMarket, and asks whether to buy. Only the current language's market icon is hidden, so
    /// the other one keeps its state.
    /// </summary>
    void CheakLang_HaveMoney()
    {
        if (Lang == (int)LanguageDisplay.Arabic)
        {
            Basket.SetActive(true);
            BasketClose.SetActive(true);
            MarketIconAR.SetActive(false);
            CloseMarket.SetActive(false);
            // The Arabic prompt is formatted by RTLService in the same way as the message above,
            // with English digits and the same extra arguments.
            TextInfo.text = RTLService.RTL.GetText("هل تريد الشراء اضغط على السلة", RTLService.RTL.NumberFormat.English, false, 0);
        }
        else
        {
            Basket.SetActive(true);
             BasketClose.SetActive(true);
            MarketIconEN.SetActive(false);
            CloseMarket.SetActive(false);
            TextInfo.text = "Do you want buy it click on basket";

        }

    }
   
    
}
