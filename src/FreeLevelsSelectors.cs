/*
 * On touch release, shows an interstitial ad. If the release matches the watched touch, it also
 * shows Loading, hides the active object named Scene and loads the Twon scene.
 */
using UnityEngine;

public class FreeLevelsSelectors : TouchClass
{
    public GoogleMobileAdsDemoScript Adds;
    public GameObject Loading;
    public override void OnTouchBeganTouch()
    {
        touch2Watch = currTouch;
    }

    //On Touch Screen Up
    public override void OnTouchEnded()
    {
        // The ad is requested on every release, even one that does not match the watched touch.
        Adds.ShowInterstitial();
        GameObject SceneGO = GameObject.Find("Scene");

        if (currTouch == touch2Watch)
            {
                Loading.SetActive(true);
                SceneGO.SetActive(false);
                Application.LoadLevel("Twon");
            
            }
        }
}
