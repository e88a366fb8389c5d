// Stand-in for AdMob's plugin (GoogleMobileAds.Api): the types that adsmanager and
// src/GoogleMobileAds/ use. There is no ad network: a load succeeds at once, Show prints the ad
// unit that it shows, and an ad once shown needs a new load.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public abstract class AdUnit
    {
        protected string adUnitId;
        bool loaded;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        protected bool Shown(string kind)
        {
            if (!loaded) return false;
            loaded = false;
            Debug.Log("AdMob " + kind + ": " + adUnitId);
            return true;
        }
    }

    public class BannerView : AdUnit
    {
        // The position is src/'s AdPosition, which this project cannot reference.
        public BannerView(string adUnitId, AdSize adSize, Enum position) { this.adUnitId = adUnitId; }

        public void Show() => Shown("banner");
    }

    public class InterstitialAd : AdUnit
    {
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void Show() => Shown("interstitial");
    }

    public class RewardBasedVideoAd : AdUnit
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        // A video watched to its end pays the reward.
        public void Show()
        {
            if (!Shown("rewarded video")) return;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
