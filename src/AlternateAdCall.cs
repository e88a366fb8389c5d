using UnityEngine;

/// <summary>
/// Shows an interstitial at a placement: AdMob's through the scene's adsmanager, or for "AdFail",
/// when AdMob has none loaded, the Unity Ads video.
/// </summary>
public static class AlternateAdCall {
    public static void CallInterstitialAd (string placement) {
        if (placement == "AdFail") {
            GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
        } else {
            GameObject.Find("adsmanager").GetComponent<adsmanager>().loadinit();
        }
    }
}
