using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MyTableViewScore;

/// <summary>
/// The client of the game's online score center. Per TableViewType it keeps the loaded rows, each
/// "rank\tname\tscore\tdate\tsex", the total count on the board, and the player's rank (0: not on the board)
/// and score.
/// </summary>
public class MyScoreCenter
{
    public static MyScoreCenter instance;

    /// <summary>
    /// The score center's address; the example and the tests point it at a stand-in on this machine.
    /// </summary>
    public static string strScoreCenterUrl = "https://scorecenter.example.com/top";

    public List<string>[] listUnityLoadedLeaderboardScores = { new List<string>(), new List<string>(), new List<string>() };
    public int[] iTotalScoreCount = new int[3];
    int[] iMyRankNo = new int[3];
    int[] iMyScore = new int[3];

    public MyScoreCenter()
    {
        instance = this;
    }

    public int GetTotalLoadedScoreCount(TableViewType iTable) => listUnityLoadedLeaderboardScores[(int)iTable].Count;

    public int GetMyRankNo(TableViewType iTable) => iMyRankNo[(int)iTable];

    public int GetMyScore(TableViewType iTable) => iMyScore[(int)iTable];

    public string GetUserName() => SystemInfo.deviceName;

    public bool HaveExtraRowToDisplayUserScore(TableViewType iTable) => GetMyRankNo(iTable) > GetTotalLoadedScoreCount(iTable);

    public bool CanDownLoadedMoreData(TableViewType iTable) => GetTotalLoadedScoreCount(iTable) < iTotalScoreCount[(int)iTable];

    public int GetTotalWinCountToReport() => HighScores.savedGames.Count;

    /// <summary>
    /// Asks for the next 10 rows after those loaded, or the first 10 when bResetTable, and has the table
    /// reload. On an error the table keeps what it had.
    /// </summary>
    public IEnumerator LoadTopScoresWithMyOwnRankScore(TableViewType iTable, ScoreTimeType iTime, bool bResetTable, bool bUnused)
    {
        int i = (int)iTable;
        List<string> rows = listUnityLoadedLeaderboardScores[i];
        WWW www = new WWW(strScoreCenterUrl + "?board=" + i + "&time=" + (int)iTime + "&from=" + (bResetTable ? 0 : rows.Count) + "&user=" + Uri.EscapeDataString(GetUserName()));
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            string[] lines = www.text.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            int[] head = lines[0].Split('\t').Select(int.Parse).ToArray();
            if (bResetTable)
                rows.Clear();
            rows.AddRange(lines.Skip(1));
            iTotalScoreCount[i] = head[0];
            iMyRankNo[i] = head[1];
            iMyScore[i] = head[2];
        }
        else
        {
            Debug.Log("Score center: " + www.error);
        }
        MyScoreCenterTableViewController.instance.ReloadData();
    }
}
