/*
 * Handles a touch on a level-select button: a click plays when the touch begins, and when the same
 * touch ends, three configured method names are sent to a receiver object and the level stored
 * under "Stage" is opened. Most levels load at once, with the scene hidden behind a loading
 * object. Two levels need a purchase marker in preferences; without it, a popup offers the basket
 * or the market, depending on the medal balance read at Start.
 */
using UnityEngine;
using PreviewLabs;
using RTLService;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LoadGameLevel : TouchClass
{
    public Camera MainCamera;
    public AudioClip ButtonClick;
    public GameObject MarketIconAR;
    public GameObject MarketIconEN;
    public GameObject CloseMarket;
    public GameObject Basket;
    public GameObject BasketClose;
    public GUIText TextInfo;
    public GameObject PopupIcons;
    public GameObject loading;
    public GameObject Scene;
    public GameObject Reciver;
    public string MethodName;
    public string MethodName1;
    public string MethodName2;



    int Medals;
    int Lang;
    int Ads_;
    void Start()
    {
        // Medals stays 0 when the key is missing, so a locked level then always shows the
        // not-enough-medals popup.
        if (PlayerPrefs.HasKey("_D_ollers"))
        {
            Medals = PlayerPrefs.GetInt("_D_ollers");
        }

        // Balance and language are read only once here, so changes made later in this scene do not
        // reach the popups.
        Lang = PlayerPrefs.GetInt("Lang");

    }

    public override void OnTouchBeganTouch()
    {
        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
        // Records which touch began on this button so that its release can be matched.
        touch2Watch = currTouch;
    }

    public override void OnTouchEnded()
    {
        // Acts only when currTouch still equals the touch recorded in OnTouchBeganTouch.
        if (currTouch == touch2Watch)
        {

            Ads_Fun();
            Stages();

        }
    }

    void Ads_Fun()
    {
        // With DontRequireReceiver, none of the three names has to exist on Reciver, and a missing
        // one raises no error.
        Reciver.SendMessage(MethodName, SendMessageOptions.DontRequireReceiver);
        Reciver.SendMessage(MethodName1, SendMessageOptions.DontRequireReceiver);
        Reciver.SendMessage(MethodName2, SendMessageOptions.DontRequireReceiver);

    }

    void Stages()
    {
        // The stored stage is matched against LoadLevels values, and a value that matches no case
        // does nothing.
        int IsStage = PlayerPrefs.GetInt("Stage");

        switch (IsStage)
        {
            case (int)LoadLevels.level0:
                Scene.SetActive(false);
                loading.SetActive(true);
                Application.LoadLevel("FreeMode");
                break;
            case (int)LoadLevels.level1:
                Scene.SetActive(false);
                loading.SetActive(true);
                Application.LoadLevel("EsyMod");
                break;

            case (int)LoadLevels.level2:
                // The level counts as bought only when the key holds exactly this marker value;
                // any other value falls through to the medal check.
                if (PlayerPrefs.HasKey("IsStage3_Buy") && PlayerPrefs.GetInt("IsStage3_Buy") == 424037021)
                {
                    Scene.SetActive(false);
                    loading.SetActive(true);
                    Application.LoadLevel("NormalNfood");
                }
                else
                {
                    // Example: 30000 medals fall short of 45000 here and show the market popup,
                    // but the same balance passes the 20000 check for level4.
                    if (Medals >= 45000)
                    {
                        PopupIcons.SetActive(true);
                        CheakLang_HaveMoney();
                    }
                    else
                    {
                        PopupIcons.SetActive(true);

                        CheakLangNotHaveMoney();
                        // "Come" is reset to 0 and flushed only on the not-enough-medals path.
                        PlayerPrefs.SetInt("Come", 0);
                        PlayerPrefs.Flush();
                    }
                }
                break;

            case (int)LoadLevels.level3:
                Scene.SetActive(false);
                loading.SetActive(true);
                Application.LoadLevel("Darkness");
                break;
            case (int)LoadLevels.level4:

                if (PlayerPrefs.HasKey("IsStage4_Buy") && PlayerPrefs.GetInt("IsStage4_Buy") == 424037021)
                {
                    Scene.SetActive(false);
                    loading.SetActive(true);
                    Application.LoadLevel("Rain");
                }
                else
                {

                    if (Medals >= 20000)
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
                }
                break;
        }
    }

    void CheakLangNotHaveMoney()
    {
        // Any language value other than Arabic takes the English branch, whereas CarSceneReciver
        // shows nothing for other values.
        if (Lang == (int)LanguageDisplay.Arabic)
        {
            MarketIconAR.SetActive(true);
            CloseMarket.SetActive(true);
            Basket.SetActive(false);
            BasketClose.SetActive(false);
            // Arabic text passes through RTL.GetText for right-to-left display, while English text
            // is assigned unchanged.
            TextInfo.text = RTL.GetText(":( ليس لديك عدد ميداليات كافي لفتح هذه المرحلة \n, يمكنك الشراء من المتجر", RTL.NumberFormat.ARB, false, 0);
        }

        else
        {
            MarketIconEN.SetActive(true);
            CloseMarket.SetActive(true);
            Basket.SetActive(false);
            BasketClose.SetActive(false);
            TextInfo.text = ":( You dont have Enough medals to open this level,\n You can buy more from market";
        }
    }

    /// <summary>
    /// Switches the popup to purchase mode by turning the basket controls on and the market
    /// controls off.
    /// </summary>
    void CheakLang_HaveMoney()
    {
        if (Lang == (int)LanguageDisplay.Arabic)
        {
            Basket.SetActive(true);
            BasketClose.SetActive(true);
            MarketIconAR.SetActive(false);
            CloseMarket.SetActive(false);
            TextInfo.text = RTL.GetText("هل تريد الشراء اضغط على السلة", RTL.NumberFormat.ARB, false, 0);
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
