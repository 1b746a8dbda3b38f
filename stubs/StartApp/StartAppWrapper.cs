// Plain stand-in for the StartApp ads plug-in: it shows no ad and logs what it was asked.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { BOTTOM }

        public static void addBanner(BannerType type, BannerPosition position) { Debug.Log("StartApp: addBanner " + type + " " + position); }
        public static void loadAd() { Debug.Log("StartApp: loadAd"); }
        public static void showAd() { Debug.Log("StartApp: showAd"); }
    }
}
