using UnityEngine;

public class MyAnqi : MonoBehaviour
{
    public static MyAnqi instance;

    void Awake()
    {
        instance = this;
        HighScores.Load();
    }

    public static string NSLocalizedString(string key) => SmartLocalization.LanguageManager.Instance.GetTextValue(key);

    /// <summary>
    /// Seconds as minutes and two-digit seconds: 65 becomes "1:05".
    /// </summary>
    public static string GetTimeScore(int iSeconds) => (iSeconds / 60) + ":" + (iSeconds % 60).ToString("00");

    /// <summary>
    /// 0 opens the leaderboards, 1 the achievements.
    /// </summary>
    public void ShowGoogleLeaderboard(int iIndex)
    {
        if (iIndex == 0)
            Social.ShowLeaderboardUI();
        else
            Social.ShowAchievementsUI();
    }
}
