// Plain stand-in for the Google Mobile Ads demo component: it shows no ad and logs what it was asked.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() { Debug.Log("GoogleMobileAds: ShowInterstitial"); }
}
