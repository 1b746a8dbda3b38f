/*
 * Shows the stored "_D_ollers" balance in a text element when that key exists, and turns on the
 * Arabic or English free-medal object to match the stored "Lang" value.
 */
using UnityEngine;
using RTLService;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class CarSceneReciver : MonoBehaviour
{
    public GUIText _D_ollers_Display;
    int _Dollers;
    public GameObject FreeMedalAR;
    public GameObject FreeMedalEN;

    void Awake()
    {
        if (PlayerPrefs.HasKey("_D_ollers"))
        {
            _Dollers = PlayerPrefs.GetInt("_D_ollers");
            _D_ollers_Display.text = _Dollers.ToString();
        }

        int IsLang = PlayerPrefs.GetInt("Lang");

        // Any other language value turns on neither medal object.
        if (IsLang == (int)LanguageDisplay.Arabic)
        {
            FreeMedalAR.SetActive(true);
        }

        else if (IsLang == (int)LanguageDisplay.English)
        {
            FreeMedalEN.SetActive(true);
        };
    }
}
