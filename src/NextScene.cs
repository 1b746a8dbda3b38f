/*
 * On press, plays a click. On a matching release, it flushes preferences, hides SceneDisaple,
 * shows Loading, shows a StartApp ad, requests the next one and loads scene 1.
 */
using UnityEngine;
using System.Collections;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class NextScene : TouchClass 
{
    public AudioClip ButtonClick;
    public GameObject Loading;
    public GameObject SceneDisaple;
    private bool trigger;



    public override void OnTouchBeganTouch()
    {
        AudioSource.PlayClipAtPoint(ButtonClick, new Vector3(0, 0, 0));
        touch2Watch = currTouch;
    }

    public override void OnTouchEnded()
    {
        if (currTouch == touch2Watch)
        {
            PlayerPrefs.Flush();
            SceneDisaple.SetActive(false);
            Loading.SetActive(true);
          StartApp.StartAppWrapper.showAd();
          StartApp.StartAppWrapper.loadAd();
            Application.LoadLevel("1");
        }
    }
    /// <summary>
    /// Once trigger is true, scene 1 is requested every frame until the switch happens; base.Update
    /// still runs each frame.
    /// </summary>
    public override void Update()
    {
        if (trigger)
        {
            Application.LoadLevel("1");
        }
        base.Update();
    }

    /// <summary>
    /// When run as a coroutine, clears trigger, waits five scaled seconds and then sets it, which
    /// Update turns into a scene load.
    /// </summary>
    public IEnumerator DoTheDance()
    {
        trigger = false;
        yield return new WaitForSeconds(5.0F);
        trigger = true;
    }

}
