/*
 * Checks the score scene against the stub ScoreServer, started once on a free local port with a
 * temporary score file. Each test writes two local high scores, opens a fresh GameScenes, drives
 * it through Do and compares RowTexts with the expected rows. Parallel runs are disabled for the
 * assembly because the score center's address, the static instances, Shown and highscores.txt are
 * all shared.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoreSceneTests
{
    /// <summary>
    /// MyScoreCenter sends SystemInfo.deviceName as the user, so the player's rows are written
    /// under that name for the server to find.
    /// </summary>
    static readonly string User = SystemInfo.deviceName;
    /// <summary>
    /// Runs once for the class, so every test talks to the same server.
    /// </summary>
    static readonly string Url = StartServer();

    /// <summary>
    /// Best Score: 24 others and the player 23rd of 25. Completion: five others over the last 12 days and
    /// the player today, 3rd of all time, 1st of the week and of the day.
    /// </summary>
    static string StartServer()
    {
        DateTime today = DateTime.Today;
        // p00 to p23 score 60, 63 … 129; on this lowest-first board, the 22 scores up to 123 rank
        // ahead of the player's 124, which makes the player 23rd of 25.
        List<string> lines = Enumerable.Range(0, 24).Select(i => $"1\tp{i:00}\t{60 + i * 3}\t{today:yyyy-MM-dd}\t0").ToList();
        lines.Add($"1\t{User}\t124\t{today:yyyy-MM-dd}\t1");
        // q0 to q4 score 10 to 18, dated 0, 3, 6, 9 and 12 days back; the week keeps q0, q1 and
        // q2, the day keeps only q0, and the player's 15 is beaten only by 18 and 16 of all time.
        lines.AddRange(Enumerable.Range(0, 5).Select(i => $"2\tq{i}\t{10 + i * 2}\t{today.AddDays(-3 * i):yyyy-MM-dd}\t0"));
        lines.Add($"2\t{User}\t15\t{today:yyyy-MM-dd}\t1");
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, lines);
        // Binding port 0 lets the system choose a free port, which is read and then released for
        // the HttpListener.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        ScoreServer.Start(file, port);
        return "http://localhost:" + port + "/";
    }

    static GameScenes Open()
    {
        // Written before GameScenes is made, since MyAnqi.Awake loads highscores.txt from the
        // working directory.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "highscores.txt"), "65\t2026-12-01\n130\t2026-12-05\n");
        MyScoreCenter.strScoreCenterUrl = Url;
        return new GameScenes();
    }

    /// <summary>
    /// Expected local rows: 65 and 130 seconds as 1:05 and 2:10 with their dates, then a third row
    /// of dashes.
    /// </summary>
    static readonly string[] LocalRows = { "01  1:05  2026-12-01", "02  2:10  2026-12-05", "03  -  -" };

    /// <summary>
    /// The expected first count rows of the Best Score board; for example, i = 1 gives "02  p01
    /// 1:03".
    /// </summary>
    static string[] BestScoreTop(int count) => Enumerable.Range(0, count).Select(i => $"{i + 1:00}  p{i:00}  {MyAnqi.GetTimeScore(60 + i * 3)}").ToArray();

    [Fact]
    public void OpensOnTheLocalHistory()
    {
        GameScenes scenes = Open();
        Assert.True(scenes.score.panelScore.activeSelf);
        Assert.Equal(LocalRows, scenes.RowTexts);
    }

    [Fact]
    public void BestScoreShowsTheTopTenThenTheOwnRankInRed()
    {
        GameScenes scenes = Open();
        scenes.Do("board 1");
        Assert.True(scenes.score.panelMyScoreCenterBestTime.activeSelf);
        // Rank 23 is beyond the 10 loaded rows, so the player gets an extra red row before the
        // Next button, with 15 of 25 rows still to load.
        Assert.Equal(BestScoreTop(10).Append($"23  {User}  2:04  (red)").Append("[Next 10 / Total 25]"), scenes.RowTexts);
    }

    [Fact]
    public void CompletionRanksTheHighestCountFirst()
    {
        GameScenes scenes = Open();
        scenes.Do("board 2");
        Assert.True(scenes.score.panelMyScoreCenterCompletion.activeSelf);
        // Rank 3 is within the 6 rows loaded, so no extra row is expected, and with nothing left
        // to load only the total shows.
        Assert.Equal(new[] { "01  q4  18", "02  q3  16", $"03  {User}  15  (red)", "04  q2  14", "05  q1  12", "06  q0  10", "[Total 6]" }, scenes.RowTexts);
    }

    [Fact]
    public void TheTimeFilterReloadsTheBoard()
    {
        GameScenes scenes = Open();
        scenes.Do("board 2");
        scenes.Do("time 1");
        // The last 7 days keep q0, q1, q2 and the player, so the total is 4.
        Assert.Equal("[Total 4]", scenes.RowTexts.Last());
        scenes.Do("time 2");
        Assert.Equal(new[] { $"01  {User}  15  (red)", "02  q0  10", "[Total 2]" }, scenes.RowTexts);
    }

    [Fact]
    public void NextAppendsTheNextTenUntilNoneAreLeft()
    {
        GameScenes scenes = Open();
        scenes.Do("board 1");
        scenes.Do("next");
        // 20 rows are loaded now, so 5 are left.
        Assert.Equal(BestScoreTop(20).Append($"23  {User}  2:04  (red)").Append("[Next 5 / Total 25]"), scenes.RowTexts);
        scenes.Do("next");
        string[] all = scenes.RowTexts.ToArray();
        // 25 rows and the button row; the player's rank now lies among the loaded rows, so no
        // extra row is expected.
        Assert.Equal(26, all.Length);
        Assert.Equal($"23  {User}  2:04  (red)", all[22]);
        Assert.Equal("[Total 25]", all.Last());
        // With every row loaded, a further Next is expected to change nothing.
        scenes.Do("next");
        Assert.Equal(all, scenes.RowTexts);
    }

    [Fact]
    public void HistoryScoresShowsTheLocalRowsAgain()
    {
        GameScenes scenes = Open();
        scenes.Do("board 1");
        scenes.Do("board 0");
        Assert.True(scenes.score.panelScore.activeSelf);
        Assert.Equal(LocalRows, scenes.RowTexts);
    }

    [Fact]
    public void BackUnloadsTheScoreScene()
    {
        Open().Do("back");
        Assert.Equal("Scene ScoreScene unloaded", Shown.Lines.Last());
    }

    [Fact]
    public void ARowWithFewerThanFiveFieldsDoesNotStopTheTable()
    {
        GameScenes scenes = Open();
        scenes.Do("board 1");
        // Cuts the first loaded row down to three fields; the test expects the rows after it to be
        // drawn as before.
        MyScoreCenter.instance.listUnityLoadedLeaderboardScores[1][0] = "1\tp00\t60";
        scenes.table.ReloadData();
        Assert.Equal(BestScoreTop(2)[1], scenes.RowTexts.ElementAt(1));
    }

    [Fact]
    public void AnUnreachableServerKeepsTheLoadedRows()
    {
        GameScenes scenes = Open();
        scenes.Do("board 1");
        string[] loaded = scenes.RowTexts.ToArray();
        // Nothing is expected to listen on port 1, so the request fails and the rows already
        // loaded should stay.
        MyScoreCenter.strScoreCenterUrl = "http://localhost:1/";
        scenes.Do("time 1");
        Assert.Equal(loaded, scenes.RowTexts);
    }
}
