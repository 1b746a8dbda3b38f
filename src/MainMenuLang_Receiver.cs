/*
 * Runs when the main menu wakes. On the first pass it checks the saved balance, then shows the
 * menu for the saved language, defaulting to English and saving that default. Finally it hides any
 * active objects named ArtistOneMusic and ArtistTwoMusic.
 */
using UnityEngine;
using StartApp;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class MainMenuLang_Receiver : MonoBehaviour
{
    private int Medals;
    private int Lang;
    public GameObject Music1;
    public GameObject Music2;
    public GameObject AR_Icon;
    public GameObject EN_Icon;
    public GameObject MainMenuAR;
    public GameObject MainMenuEN;

    void Awake()
    {
        //Checek If first login to 0 
       if (PlayerPrefs.HasKey("First"))
       {
       }
       else
       {
           // The check runs only while "First" is missing and the balance is nonzero. A balance
           // above 5e6, such as 6000000, is reset to 0 and "Bad" is set to 1. "First" is written
           // only inside this path, so a zero balance repeats the check on later loads.
           if (PlayerPrefs.GetInt("_D_ollers") != 0)
           {
               if (PlayerPrefs.HasKey("_D_ollers"))
             {
                 Medals = PlayerPrefs.GetInt("_D_ollers");
                 if (Medals > 5e6)
                 {
                     PlayerPrefs.SetInt("_D_ollers", 0);
                     PlayerPrefs.SetInt("Bad", 1);
                 }
                 PlayerPrefs.SetInt("First", 0);
             }
           }
          
       }
        // loading English Or Arabic
        if (PlayerPrefs.HasKey("Lang"))
        {
            Lang = PlayerPrefs.GetInt("Lang");

            // Only the opposite language's icon is turned on; a stored value that is neither
            // language activates no menu.
            if (Lang == (int)LanguageDisplay.Arabic)
            {
                MainMenuAR.SetActive(true);
                MainMenuEN.SetActive(false);
                EN_Icon.SetActive(true);
            }
            else if (Lang == (int)LanguageDisplay.English)
            {
                MainMenuEN.SetActive(true);
                MainMenuAR.SetActive(false);
                AR_Icon.SetActive(true);
            }
        }
        else
        {
            PlayerPrefs.SetInt("Lang", (int)LanguageDisplay.English);
            MainMenuEN.SetActive(true);
            MainMenuAR.SetActive(false);
            AR_Icon.SetActive(true);
            PlayerPrefs.Flush();

        }

        MusicsChk();

    }

    void MusicsChk()
    {
        // GameObject.Find returns only active objects, so each object is looked up again just
        // before being hidden.
        if (GameObject.Find("ArtistOneMusic") != null)
        {
            GameObject.Find("ArtistOneMusic").SetActive(false);
        }


        if (GameObject.Find("ArtistTwoMusic") != null)
        {
            GameObject.Find("ArtistTwoMusic").SetActive(false);
        }
    }
}
