/*
 * Loads and shows AdMob banner, interstitial and rewarded video ads for the running product. Start
 * requests all three ad types and starts the interstitial clock, and GetAdMobUnitId picks each ad
 * unit id from App's per-product table. Interstitials play only through PlayExtraAd, which checks
 * the time since the last interstitial against a limit that depends on the player's win count.
 * Each interstitial is destroyed and reloaded after it closes. Rewarded videos store the reward
 * when it is granted, report it when the video closes, and then load the next video.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdController : MonoBehaviour
{
    /// <summary>
    /// Time from App.GetAbsoluteTimeInterval1970 when the last interstitial opened, or at Start;
    /// CanPlayInterAd_Do measures the delay from this value.
    /// </summary>
    double timeLastInterPlayed;

    /// <summary>
    /// Last reward granted by a rewarded video. It is kept until the next grant, so a close with no
    /// new grant reports the previous values, or 0 and null before any grant.
    /// </summary>
    double fRewardAmount=0;
    string strRewardType;

    // === START ADMOB ====
    private InterstitialAd interstitial;
    private BannerView bannerView;

    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Set once the rewarded video handlers are attached, so repeated RequestReward calls on the
    /// shared instance do not add them again and fire each handler several times.
    /// </summary>
    private bool rewardBasedEventHandlersSet = false;

    void Awake()
    {
    }

    void Start()
    {
        RequestBanner();
        RequestInterstitial();
        RequestReward();
        // Because the clock starts here, no interstitial can play until the minimum delay has
        // passed after launch.
        timeLastInterPlayed = App.GetAbsoluteTimeInterval1970();
    }

    string GetAdMobUnitId(int iAdId)
    {
        // The row is the current product and the column is the ad slot. An empty entry falls back
        // to the Android_Animal_World_Animal row for the same slot: a product with no interstitial
        // id uses that row's interstitial id.
        string strAdmobId = App.strProductAdmobUnitID[(int)App.This_Product_Index, iAdId];

        if (strAdmobId.Length < 1)
            strAdmobId = App.strProductAdmobUnitID[(int)App.ProductID.Android_Animal_World_Animal, iAdId];

        Debug.Log(iAdId.ToString() + " admobid admob id ad id= " + strAdmobId);
        return strAdmobId;
    }


    string GetAdmobAppID()
    {
        return "ca-app-pub-XXXXXXXXXXXXXXXX~YYYYYYYYYY";
    }

    private void RequestBanner()
    {
        // Destroying the old view before replacing it keeps only one banner alive, since the
        // failure handler calls this method again.
        if (bannerView != null)
            bannerView.Destroy();

        Debug.Log("Banner requested");

        string strAdUnitId = GetAdMobUnitId((int)AdId.BannerId);
        // The SDK is initialised with the BannerId entry only when that entry is at least 10
        // characters long, while the banner itself uses the BannerId01 entry.
        if (strAdUnitId.Length >= 10)
            MobileAds.Initialize(strAdUnitId);

        string strBanner = GetAdMobUnitId((int)AdId.BannerId01);

        bannerView = new BannerView(strBanner, AdSize.SmartBanner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID_1").Build();
        bannerView.LoadAd(request);

        bannerView.OnAdLoaded += this.HandleOnBannerAdLoaded;
        bannerView.OnAdFailedToLoad += this.HandleOnBannerAdFailedToLoad;
        bannerView.OnAdOpening += this.HandleOnBannerAdOpened;
        bannerView.OnAdClosed += this.HandleOnBannerAdClosed;
        bannerView.OnAdLeavingApplication += this.HandleOnBannerAdLeavingApplication;
    }

    public void HandleOnBannerAdLoaded(object sender, System.EventArgs args)
    {
        Debug.Log(sender.ToString() + "=OnBannerAdLoaded event received.");

    }

    public void HandleOnBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log(sender.ToString() + "=Bannerad Failed to load: " + args.Message);
        // Requests a new banner at once, with no delay or retry limit, each time loading fails.
        RequestBanner();
    }

    public void HandleOnBannerAdOpened(object sender, System.EventArgs args)
    {
        if (sender == interstitial)
            timeLastInterPlayed = App.GetAbsoluteTimeInterval1970();

        Debug.Log(sender.ToString() + "=Bannerad opened: " + args.ToString());
    }

    public void HandleOnBannerAdClosed(object sender, System.EventArgs args)
    {
        Debug.Log(sender.ToString() + "=Bannerad closed: " + args.ToString());
    }

    public void HandleOnBannerAdLeavingApplication(object sender, System.EventArgs args)
    {
        Debug.Log(sender.ToString() + "=Bannerad leave app: " + args.ToString());
    }


    //inter
        public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        Debug.Log(sender.ToString()+"=OnAdLoaded event received.");
        
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        string strResult = "ad Failed to load: " + args.Message;
        Debug.Log(sender.ToString() + "=" + strResult);
    }

    public void HandleOnAdOpened(object sender, System.EventArgs args)
    {
        if (sender == interstitial)
            timeLastInterPlayed = App.GetAbsoluteTimeInterval1970();

        Debug.Log(sender.ToString() + "=ad opened: " + args.ToString());
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        // Each interstitial object is used for one showing; after a close it is destroyed and a
        // fresh one is loaded for the next PlayExtraAd.
        interstitial.Destroy();
        RequestInterstitial();
        Debug.Log(sender.ToString() + "=requeste");

        Debug.Log(sender.ToString() + "=ad closed: " + args.ToString());
    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
        Debug.Log(sender.ToString() + "=ad leave app: " + args.ToString());
    }

    public void RequestInterstitial()
    {
        if (interstitial != null)
            interstitial.Destroy();

        Debug.Log("interstitial requested");
        string strAdUnitId = GetAdMobUnitId((int)AdId.InterId);

        // A new object is built on each request, so its handlers are attached fresh each time.
        interstitial = new InterstitialAd(strAdUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        request.TestDevices.Add("TEST_DEVICE_ID_2");
        interstitial.LoadAd(request);

        interstitial.OnAdLoaded += this.HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += this.HandleOnAdOpened;
        interstitial.OnAdClosed += this.HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;
    }

    private void RequestReward()
    {
    string strAdUnitId = GetAdMobUnitId((int)AdId.RewardId);

        // The rewarded video object is one shared instance, reused by every call.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, strAdUnitId);

        if (!rewardBasedEventHandlersSet)
        {
            // Called when an ad request has successfully loaded.
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            // Called when an ad request failed to load.
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            // Called when an ad is shown.
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            // Called when the user should be rewarded for watching a video.
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Called when the ad is closed.
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            // Called when the ad click caused the user to leave the application.
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
            rewardBasedEventHandlersSet = true;
        }

        Debug.Log("reward requested");
    }

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        Debug.Log(sender.ToString()+"=reward OnAdLoaded event received.");
        
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        string strResult = "reward ad Failed to load: " + args.Message;
        Debug.Log(sender.ToString() + "=" + strResult);
        // Requests again at once on every load failure.
        RequestReward();
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        Debug.Log(sender.ToString() + "=reward ad opened: " + args.ToString());
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        // The next video starts loading before the stored reward is reported.
        RequestReward();
        Debug.Log(sender.ToString() + "=reward ad closed: " + args.ToString());
        // Reports the reward of the video just watched.
        MyMitano.instance.ShowRewardedMessage(strRewardType, fRewardAmount);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        Debug.Log(sender.ToString() + "=reward ad leave app: " + args.ToString());
    }


    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        // The reward is stored here instead of being reported, because the player is told about it
        // only when the video closes.
        strRewardType = type;
        fRewardAmount = amount;

        print("User rewarded with: " + amount.ToString() + " " + type);
    }


    public void PlayExtraAd()
    {
        // Plays only when the delay has passed and an interstitial has already loaded; otherwise
        // the call does nothing.
        if (CanPlayInterAd() && interstitial.IsLoaded())
        {
            MainCameraController.instance.ShowInstantMessage(SmartLocalization.LanguageManager.Instance.GetTextValue("Ad time. Please wait ..."));
            StartCoroutine(PlayExtraAd_Do());
        }

    }

    public System.Collections.IEnumerator PlayExtraAd_Do()
    {
        // Gives the player three seconds to read the wait message before the ad appears.
        yield return new WaitForSeconds(3);

        interstitial.Show();

    }

    bool CanPlayInterAd()
    {
        return CanPlayInterAd_Do();

    }

    bool CanPlayInterAd_Do()
    {
        // Players with fewer than five reported wins need a longer gap. A gap of 75 units after
        // the last interstitial passes with six wins (75 > 60) but not with three (75 <= 90). Both
        // comparisons are strict, so a gap of exactly 60 or 90 is still too soon.
        float fMinDelayUnderFiveWins = 90;
        float fMinDelayFromFiveWins = 60;

        double tCur = App.GetAbsoluteTimeInterval1970();
        double tdiff = tCur - timeLastInterPlayed;

        if (MyScoreCenter.instance.GetTotalWinCountToReport() < 5)
        {
            return (tdiff > fMinDelayUnderFiveWins);
        }
        else
        {
            return (tdiff > fMinDelayFromFiveWins);
        }
    }

    public void PlayRewardVideo()
    {
        // Does nothing if no rewarded video has loaded yet.
        if (rewardBasedVideo.IsLoaded())
            rewardBasedVideo.Show();
    }
        
}
