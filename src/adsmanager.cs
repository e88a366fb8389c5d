/*
 * Drives AdMob ads: Start loads an interstitial and wires the rewarded-video handlers, and public
 * methods load and show a top banner, show the interstitial or fall back to AlternateAdCall, and
 * load and show rewarded video. The ad objects are static, so all adsmanager instances share them.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using System;

public class adsmanager : MonoBehaviour
{

    /// <summary>
    /// Replaced by every RequestInterstitial call, so loadinit always checks the most recently
    /// created interstitial.
    /// </summary>
    static InterstitialAd interstitial;
    static RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Stays null until RequestBanner runs, so banner() must come after it.
    /// </summary>
    static BannerView bannerView;
    void Start()
    {
        RequestInterstitial();
        // The rewarded video is one shared object: its handlers are subscribed once, by the first
        // adsmanager, so that a view pays once.
        if (rewardBasedVideo == null)
        {
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        }
    }
    public void RequestBanner()
    {
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }
    //Function for initialize the ads
    public void RequestInterstitial()
    {
        Debug.Log("requestinit");
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

        //initilize the interstitial

        interstitial = new InterstitialAd(adUnitId);
        AdRequest adrequest = new AdRequest.Builder().Build();
        // Loading is asynchronous, so loadinit called before it finishes takes the fallback
        // branch.
        interstitial.LoadAd(adrequest);
    }
    //Function to show ads
    public void loadinit()
    {
        //show the loaded ads
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // An interstitial is shown once, so a new one is created and loaded at once for the
            // next call.
            RequestInterstitial();
        }
        else
        {
            // With no loaded interstitial, the request goes to AlternateAdCall with the key
            // "AdFail".
            AlternateAdCall.CallInterstitialAd("AdFail");
        }

    }
    public void banner()
    {
        bannerView.Show();
    }
    public void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";
        // Instance returns the same singleton, so the handlers wired in Start stay attached.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        AdRequest request = new AdRequest.Builder().Build();
        // The unit id is given per load rather than at construction, as the object is shared.
        rewardBasedVideo.LoadAd(request, adUnitId);
    }
    public void Rewardvideoadd()
    {
        // Without a finished LoadAd, IsLoaded is false and only a message is printed.
        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet.");
        }
    }


    /// <summary>
    /// This handler and the others apart from the rewarded one only print a log line.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        // Adds a fixed 200 coins whatever args.Amount says; GetInt returns 0 for a missing key, so
        // the first reward stores 200, and a total of 500 becomes 700.
        PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + 200);
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
}
