// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), an ad service: it fetches no ads. LoadAd makes
// an ad loaded; Show prints it and raises OnAdOpening, then OnAdClosed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("Mobile Ads initialized with " + appId);
    }

    public class AdRequest
    {
        public List<string> TestDevices = new List<string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.TestDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public enum AdSize { SmartBanner }

    public enum AdPosition { Top }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class Ad
    {
        public string adUnitId;
        bool loaded;

        public event EventHandler OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler OnAdOpening;
        public event EventHandler OnAdClosed;
        public event EventHandler OnAdLeavingApplication;

        /// <summary>
        /// Marks the ad loaded at once and never raises OnAdLoaded or OnAdFailedToLoad, unlike the
        /// SDK, which loads over the network and reports through those events.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (this is BannerView)
                Shown.Say("Banner ad shown");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Shown.Say(GetType().Name + " shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Reward();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Reward()
        {
        }

        public void Destroy() => loaded = false;
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) => this.adUnitId = adUnitId;
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        /// <summary>
        /// What the next video rewards; its caller, the example or a test, sets it.
        /// </summary>
        public Reward reward;

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }

        protected override void Reward() => OnAdRewarded?.Invoke(this, reward);
    }
}
