// The start, doing Unity's part: builds in code what the main scene and ScoreScene hold, wires the Inspector
// fields, runs Awake then Start, then performs each action given as a player's touch would reach its handler.
// Usage: dotnet run --project example -- board 1 next time 2 back
using System.Reflection;
using GoogleMobileAds.Api;
using MyTableViewScore;
using UnityEngine;
using UnityEngine.UI;

// When SCORE_CENTER_URL is set, it replaces the score center's address, so the example can run
// against a local ScoreServer; when it is unset, the default stays.
MyScoreCenter.strScoreCenterUrl = Environment.GetEnvironmentVariable("SCORE_CENTER_URL") ?? MyScoreCenter.strScoreCenterUrl;
// The stubbed video ad passes this object to OnAdRewarded on every show, so a "reward" action
// reports 10 coins.
RewardBasedVideoAd.Instance.reward = new Reward { Type = "coins", Amount = 10 };
GameScenes scenes = new GameScenes();
scenes.Print();
for (int i = 0; i < args.Length; i++)
{
    // "board" and "time" take the next argument as their number and skip it, so "board 1 next"
    // becomes the actions "board 1" and "next"; either word given last makes args[++i] throw
    // IndexOutOfRangeException.
    string action = args[i] is "board" or "time" ? args[i] + " " + args[++i] : args[i];
    Console.WriteLine("> " + action);
    scenes.Do(action);
    scenes.Print();
}

/// <summary>
/// Holds one of each scene behaviour, each on its own GameObject; the field initializers run before
/// the constructor wires them together.
/// </summary>
public class GameScenes
{
    public MyAnqi anqi = Add<MyAnqi>();
    public MainCameraController mainCamera = Add<MainCameraController>();
    public MyMitano mitano = Add<MyMitano>();
    public AdController ads = Add<AdController>();
    public ActivityIndicator spinner = Add<ActivityIndicator>();
    public ScoreSceneController score = Add<ScoreSceneController>();
    public MyScoreCenterTableViewController table = Add<MyScoreCenterTableViewController>();

    /// <summary>
    /// Each GameScenes is a fresh start of the game.
    /// </summary>
    public GameScenes(AndroidActivityIndicatorStyle spinnerStyle = AndroidActivityIndicatorStyle.Large)
    {
        // The static instance outlives a GameScenes, so it is cleared to keep a new start from
        // seeing an earlier one's score center.
        MyScoreCenter.instance = null;
        mainCamera.textInstantMessage = Add<Text>();
        // Sets the private Inspector field by reflection, as the scene would; the tests pass Small
        // here to check the spinner's style.
        typeof(ActivityIndicator).GetField("_androidStyle", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(spinner, spinnerStyle);
        score.dropLeaderboard = Add<Dropdown>();
        // The stub Dropdown raises onValueChanged only for a new value, so choosing the board
        // already shown calls no handler.
        score.dropLeaderboard.onValueChanged += _ => score.onChangeDropLeaderboard();
        score.dropTime = Add<Dropdown>();
        score.dropTime.onValueChanged += _ => score.onChangeDropTime();
        score.panelScore = new GameObject();
        score.panelMyScoreCenterBestTime = new GameObject();
        score.panelMyScoreCenterCompletion = new GameObject();
        score.buttonGooglePlayGamesLeaderboard = Add<Button>();
        score.buttonGooglePlayGamesAchievement = Add<Button>();
        score.textBack = Add<Text>();
        VisibleCounterCell cell = Add<VisibleCounterCell>();
        cell.m_rowNumberText = Add<Text>();
        cell.m_NameLabel = Add<Text>();
        cell.m_ScoreLabel = Add<Text>();
        cell.buttonPressForNext10Scores = Add<Button>();
        cell.txtNext10Scores = Add<Text>();
        // ReloadData clones this cell for each row; the stub's Instantiate also copies the Texts
        // and Buttons the cell points to, so the rows don't share texts or active flags.
        table.m_cellPrefab = cell;
        // Awake runs on all seven before any Start, so each static instance is set before Start
        // code reads it; the argument order is the Awake order.
        MonoBehaviour.Load(anqi, mainCamera, mitano, ads, spinner, score, table);
    }

    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    /// <summary>
    /// ReloadData hides the cells left over from a longer table, so only active cells count as
    /// rows.
    /// </summary>
    public IEnumerable<VisibleCounterCell> Rows => table.cells.Where(cell => cell.gameObject.activeSelf);

    /// <summary>
    /// The shown rows: row, name, score and "(red)", or the Next button's text.
    /// </summary>
    public IEnumerable<string> RowTexts => Rows.Select(cell => cell.buttonPressForNext10Scores.gameObject.activeSelf ? "[" + cell.txtNext10Scores.text + "]"
        : cell.m_rowNumberText.text + "  " + cell.m_NameLabel.text + "  " + cell.m_ScoreLabel.text + (cell.m_NameLabel.color == Color.red ? "  (red)" : ""));

    public void Do(string action)
    {
        string[] words = action.Split(' ');
        switch (words[0])
        {
            case "board": score.dropLeaderboard.value = int.Parse(words[1]); break;
            // A dropdown that is not interactable ignores the action, as it would ignore a touch.
            case "time": if (score.dropTime.interactable) score.dropTime.value = int.Parse(words[1]); break;
            // Presses the first shown row whose Next button is active; if there is none, nothing
            // happens.
            case "next": Rows.FirstOrDefault(cell => cell.buttonPressForNext10Scores.gameObject.activeSelf)?.OnClickPressForNext10Scores(); break;
            case "back": score.backToMain(); break;
            case "leaderboard": score.onClickGooglePlayGames(); break;
            case "achievements": score.onClickGooglePlayGamesAchivements(); break;
            case "ad": ads.PlayExtraAd(); break;
            case "reward": ads.PlayRewardVideo(); break;
            case "spinner": spinner.Show(); spinner.Hide(); break;
            default: throw new ArgumentException("Unknown action: " + action);
        }
    }

    public void Print()
    {
        // "Completion" is printed whenever neither of the first two panels is active.
        Console.WriteLine("panel: " + (score.panelScore.activeSelf ? "History Scores" : score.panelMyScoreCenterBestTime.activeSelf ? "Best Score" : "Completion"));
        foreach (string row in RowTexts)
            Console.WriteLine("  " + row);
        Console.WriteLine("message: " + mainCamera.textInstantMessage.text);
    }
}
