/*
 * Steps a medal-bundle selection back by one entry on each touch. The current index lives under
 * the "Medals" key in PreviewLabs.PlayerPrefs. Start resets it to 0 and reads the language once. A
 * touch with an index above 0 plays ButtonClick, hides the current MedallsArray entry and shows
 * the previous one. It then writes the matching label to Medinfo, saves the lowered index and
 * flushes. At 0 it plays ButtonClickEnd instead.
 */
using RTLService;
using UnityEngine;

public class LeftMed : TouchClass
{
    public Camera MainCamera;

    public AudioClip ButtonClick;

    public AudioClip ButtonClickEnd;

    public MedalsList MedalsListClass;

    public GUIText Medinfo;

    /// <summary>
    /// Holds the index last read from the "Medals" key during a touch.
    /// </summary>
    private int i;

    /// <summary>
    /// Read only once in Start, so a language saved later is not picked up until this component
    /// starts again.
    /// </summary>
    private int Lang;

    public RTL.NumberFormat NumberFormat = RTL.NumberFormat.ENGLISH;

    private void Start()
    {
        // Reset on every load, so touches only play ButtonClickEnd until something else raises the
        // stored index.
        PreviewLabs.PlayerPrefs.SetInt("Medals", 0);
        Lang = PreviewLabs.PlayerPrefs.GetInt("Lang");
    }

    public override void OnTouchBeganTouch()
    {
        MedalsAndMedalsInfo(Lang);
    }

    private void MedalsAndMedalsInfo(int Lang)
    {
        // Any Lang value other than LanguageDisplay.Arabic falls through to the English branch
        // below.
        if (Lang == (int)LanguageDisplay.Arabic)
        {
            i = PreviewLabs.PlayerPrefs.GetInt("Medals");
            if (i > 0)
            {
                AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
                // Each case hides entry i, shows entry i-1 and stores i-1; for example, 3 hides
                // entry 3, shows entry 2 and saves 2. An index above 3 plays the click but matches
                // no case, so nothing else changes.
                switch (i)
                {
                    case 1:
                        MedalsListClass.MedallsArray[1].SetActive(false);
                        MedalsListClass.MedallsArray[0].SetActive(true);
                        // RTL.GetText lays out the right-to-left label using the chosen
                        // NumberFormat.
                        Medinfo.text = RTL.GetText("10,000 ميدالية", NumberFormat, true, 0);
                        PreviewLabs.PlayerPrefs.SetInt("Medals", 0);
                        // Persists the lowered index right away rather than waiting for a later
                        // save.
                        PreviewLabs.PlayerPrefs.Flush();
                        i--;
                        break;
                    case 2:
                        MedalsListClass.MedallsArray[2].SetActive(false);
                        MedalsListClass.MedallsArray[1].SetActive(true);
                        Medinfo.text = RTL.GetText("100000 ميدالية", NumberFormat, true, 0);
                        PreviewLabs.PlayerPrefs.SetInt("Medals", 1);
                        PreviewLabs.PlayerPrefs.Flush();
                        i--;
                        break;
                    case 3:
                        MedalsListClass.MedallsArray[3].SetActive(false);
                        MedalsListClass.MedallsArray[2].SetActive(true);
                        Medinfo.text = RTL.GetText("500000 ميدالية", NumberFormat, true, 0);
                        PreviewLabs.PlayerPrefs.SetInt("Medals", 2);
                        PreviewLabs.PlayerPrefs.Flush();
                        i--;
                        break;
                }
                return;
            }
            // With an index of 0 or less there is no earlier entry, so only the end clip plays.
            AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
            return;
        }
        i = PreviewLabs.PlayerPrefs.GetInt("Medals");
        if (i > 0)
        {
            AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
            i = PreviewLabs.PlayerPrefs.GetInt("Medals");
            switch (i)
            {
                case 1:
                    MedalsListClass.MedallsArray[1].SetActive(false);
                    MedalsListClass.MedallsArray[0].SetActive(true);
                    Medinfo.text = "Tiny bundle 10,000 Medals";
                    PreviewLabs.PlayerPrefs.SetInt("Medals", 0);
                    PreviewLabs.PlayerPrefs.Flush();
                    i--;
                    break;
                case 2:
                    MedalsListClass.MedallsArray[2].SetActive(false);
                    MedalsListClass.MedallsArray[1].SetActive(true);
                    Medinfo.text = "Bag of bundle 100,000 Medals";
                    PreviewLabs.PlayerPrefs.SetInt("Medals", 1);
                    PreviewLabs.PlayerPrefs.Flush();
                    i--;
                    break;
                case 3:
                    MedalsListClass.MedallsArray[3].SetActive(false);
                    MedalsListClass.MedallsArray[2].SetActive(true);
                    Medinfo.text = "Silver bundle 500,000 Medals";
                    PreviewLabs.PlayerPrefs.SetInt("Medals", 2);
                    PreviewLabs.PlayerPrefs.Flush();
                    i--;
                    break;
            }
        }
        else
        {
            // Same end-of-list case as the Arabic branch: the index is 0 or less.
            AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
        }
    }
}
