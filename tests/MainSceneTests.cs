/*
 * Checks the main scene's scripts, each test on a fresh GameScenes: the ads loaded at Start, the
 * interstitial's timing, the reward message, the spinner and the Google Play Games buttons.
 * Results are read from the stubs' state and from Shown.Lines. Shown.Lines is static and grows
 * across tests, so the tests compare counts taken at their own start, or only the last line.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MainSceneTests
{
    /// <summary>
    /// Reads a private instance field by name; a wrong name makes GetField return null, and the
    /// call then throws.
    /// </summary>
    static T Private<T>(object owner, string field) => (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    /// <summary>
    /// The unit ID expected for the current product, by row This_Product_Index and column id.
    /// </summary>
    static string UnitId(AdId id) => App.strProductAdmobUnitID[(int)App.This_Product_Index, (int)id];

    [Fact]
    public void StartLoadsTheBannerTheInterstitialAndTheRewardVideo()
    {
        GameScenes scenes = new GameScenes();
        foreach ((string field, AdId id) in new[] { ("bannerView", AdId.BannerId01), ("interstitial", AdId.InterId), ("rewardBasedVideo", AdId.RewardId) })
        {
            Ad ad = Private<Ad>(scenes.ads, field);
            Assert.True(ad.IsLoaded());
            Assert.Equal(UnitId(id), ad.adUnitId);
        }
    }

    [Fact]
    public void AnInterstitialShowsOnlyAfterTheGap()
    {
        GameScenes scenes = new GameScenes();
        FieldInfo lastPlayed = typeof(AdController).GetField("timeLastInterPlayed", BindingFlags.Instance | BindingFlags.NonPublic);
        // The baseline, since Shown.Lines already holds lines from earlier tests.
        int shown = Shown.Lines.Count;
        // Sets the win count and makes the last interstitial seem to have played the given number
        // of seconds ago, then asks for an extra ad.
        void PlayAfter(int wins, double seconds)
        {
            HighScores.savedGames = Enumerable.Repeat(new HighScoreRecord(), wins).ToList();
            lastPlayed.SetValue(scenes.ads, App.GetAbsoluteTimeInterval1970() - seconds);
            scenes.Do("ad");
        }

        scenes.Do("ad");
        PlayAfter(4, 75);
        // Neither the first call nor 4 wins after 75 seconds is expected to add a Shown line or a
        // message.
        Assert.Equal(shown, Shown.Lines.Count);
        Assert.Null(scenes.mainCamera.textInstantMessage.text);

        PlayAfter(5, 75);
        Assert.Equal("InterstitialAd shown", Shown.Lines.Last());
        Assert.Equal("Ad time. Please wait ...", scenes.mainCamera.textInstantMessage.text);
        // After showing, the interstitial is expected to be loaded again for the next time.
        Assert.True(Private<InterstitialAd>(scenes.ads, "interstitial").IsLoaded());

        PlayAfter(4, 91);
        // shown + 2 means each of the two shows added exactly one line.
        Assert.Equal(shown + 2, Shown.Lines.Count);
    }

    [Fact]
    public void TheRewardVideoShowsTheRewardAndLoadsAgain()
    {
        GameScenes scenes = new GameScenes();
        // The static Instance outlives other tests, so the reward is set again here.
        RewardBasedVideoAd.Instance.reward = new Reward { Type = "coins", Amount = 10 };
        scenes.Do("reward");
        Assert.Equal("You are rewarded with 10 coins", scenes.mainCamera.textInstantMessage.text);
        // The second video is expected to play too, which needs the first to have loaded the next
        // one.
        scenes.Do("reward");
        Assert.Equal("You are rewarded with 10 coins", scenes.mainCamera.textInstantMessage.text);
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
    }

    [Fact]
    public void TheSpinnerShowsWithTheStyleSetInAwakeAndHides()
    {
        GameScenes scenes = new GameScenes(AndroidActivityIndicatorStyle.Small);
        scenes.spinner.Show();
        Assert.True(Handheld.activityIndicatorShown);
        Assert.Equal(AndroidActivityIndicatorStyle.Small, Handheld.activityIndicatorStyle);
        scenes.spinner.Hide();
        Assert.False(Handheld.activityIndicatorShown);
    }

    [Fact]
    public void TheGooglePlayGamesButtonsOpenTheLeaderboardsAndTheAchievements()
    {
        GameScenes scenes = new GameScenes();
        scenes.Do("leaderboard");
        Assert.Equal("Google Play Games leaderboards shown", Shown.Lines.Last());
        scenes.Do("achievements");
        Assert.Equal("Google Play Games achievements shown", Shown.Lines.Last());
    }
}
