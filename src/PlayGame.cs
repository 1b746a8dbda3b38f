/*
 * On a tap that ends where it began, starts the menu music chosen by the "MusicCtrl" preference
 * and keeps it alive across scene loads with DontDestroyOnLoad. It then shows the loading logo and
 * loads the Cars scene. When there is no "MusicCtrl" key yet, it stores 1 and starts FahadMusic.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;


public class PlayGame : TouchClass 
{

    public override void OnTouchBeganTouch()
    {
        touch2Watch = currTouch;
    }
 //-------------------------------------------------------------
public GameObject FahadMusic;
public GameObject SalhMusic;
public GameObject guitextureinterface;
public GameObject loadinglogo;

public AudioSource Music1;
public AudioSource Music2;

    public override void OnTouchEnded()
    {
         if (currTouch == touch2Watch)
	    {



             if (PlayerPrefs.HasKey("MusicCtrl"))
             {
                 int musicCtrl = PlayerPrefs.GetInt("MusicCtrl");
                 // Values other than 1 or 2 start no music, but the Cars scene still loads.
                 if (musicCtrl == 1)
                 {
                     
                     // The isPlaying check reads the copy kept alive from an earlier visit, when
                     // there is one, so a track already playing is not started again when this
                     // scene is reopened.
                     GameObject kept = GameObject.Find(FahadMusic.name);
                     if (!(kept != null ? kept.audio : Music1).isPlaying)
                     {
                         FahadMusic.SetActive(true);
                         DontDestroyOnLoad(FahadMusic);
                     }



                 }
                 else if (musicCtrl == 2)
                 {
                     // Same check as for track 1, made against the kept SalhMusic copy or against
                     // Music2.
                     GameObject kept = GameObject.Find(SalhMusic.name);
                     if (!(kept != null ? kept.audio : Music2).isPlaying)
                     {
                         SalhMusic.SetActive(true);
                         DontDestroyOnLoad(SalhMusic);
                     }

                 }
             }
             else
             {
                 // The default choice is set but not flushed here.
                 PlayerPrefs.SetInt("MusicCtrl", 1);
                 FahadMusic.SetActive(true);
                 DontDestroyOnLoad(FahadMusic);
             }


           // Swaps the menu for the loading logo before the synchronous LoadLevel call.
           guitextureinterface.SetActive(false);
           loadinglogo.SetActive(true);
            Application.LoadLevel("Cars");


             


        }
    }


}
