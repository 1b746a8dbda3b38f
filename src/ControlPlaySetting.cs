/*
 * On a completed tap, plays the click sound and stores Arabic as the language if none is saved
 * yet. It then hides this button, shows the loading object and loads the MotorsCars scene.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class ControlPlaySetting : TouchClass
{
     public GameObject Loading;
     public AudioClip ButtonClick;

    public override void OnTouchBeganTouch()
    {
        touch2Watch = currTouch;
    }

    //On Touch Screen Up
    public override void OnTouchEnded()
    {
        if (currTouch == touch2Watch)
        {
            AudioSource.PlayClipAtPoint(ButtonClick, new Vector3(0, 0, 0));
            // An existing language choice is kept; only a missing key gets the default written and
            // flushed.
            if (!PlayerPrefs.HasKey("Lang"))
            {
                PlayerPrefs.SetInt("Lang", (int)LanguageDisplay.Arabic);
                PlayerPrefs.Flush();
            }
            gameObject.SetActive(false);
            Loading.SetActive(true);
            Application.LoadLevel("MotorsCars");
        }
    }
}
