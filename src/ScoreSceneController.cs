/*
 * Runs the score scene. Two dropdowns choose the table type and the time span, and three panels
 * are shown one at a time to match the selected table. Selection changes go through
 * OnClickGetMoreLeaderboardData, which switches panels, records the selection here and on
 * MyScoreCenterTableViewController, and then starts a load coroutine on MyScoreCenter. Row cells
 * read the static instance to learn the current selection, so Awake sets it early. The scene opens
 * on the local score table with both dropdowns hidden.
 */
using UnityEngine;
using MyTableViewScore;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreSceneController : MonoBehaviour
{
    public Dropdown dropLeaderboard;
    public Dropdown dropTime;

    public GameObject panelScore;
    public GameObject panelMyScoreCenterBestTime;
    public GameObject panelMyScoreCenterCompletion;
    public Button buttonGooglePlayGamesLeaderboard;
    public Button buttonGooglePlayGamesAchievement;

    public static ScoreSceneController instance;
    public ScoreTimeType iScoreTimeType;
    public TableViewType iTableViewType;

    /// <summary>
    /// Set to false while SetDropdown rebuilds the options, so the value changes made there start
    /// no loads through the change handlers.
    /// </summary>
    bool bDropdownReady;

    public Text textBack;
    void Awake()
    {
        // Creates a MyScoreCenter only when MyScoreCenter.instance is null; the new object is not
        // stored here.
        if (MyScoreCenter.instance == null)
        {
            new MyScoreCenter();
        }
        instance = this;
    }

    void Start()
    {
        instance = this;
        iScoreTimeType = ScoreTimeType._iScore_AllTime;
        SceneManager.SetActiveScene(SceneManager.GetSceneByName("ScoreScene"));
        if (Qipan.instance == null)
        {
            Qipan.instance = new Qipan();
        }

        SetDropdown();
        // Shows the local panel and reloads the table before the dropdowns are hidden.
        onClickScore();
        textBack.text = MyAnqi.NSLocalizedString("Back");
        dropLeaderboard.gameObject.SetActive(false);
        dropTime.gameObject.SetActive(false);

        panelMyScoreCenterBestTime.SetActive(false);
        panelMyScoreCenterCompletion.SetActive(false);
    }

    void Update()
    {

    }

    public void onClickOption()
    {

    }
    
    void SetDropdown()
    {
        bDropdownReady = false;
        string[] strings = new string[]{
            "History Scores","Best Score","Completion"
        };
        dropLeaderboard.options.Clear();
        foreach (string s in strings)
        {
            Dropdown.OptionData option = new Dropdown.OptionData(){
                text = MyAnqi.NSLocalizedString(s),
            };
            dropLeaderboard.options.Add(option);
        }
        // Setting 1 and then 0 makes the value actually change, so the caption refreshes to the
        // first option even if the value was already 0.
        dropLeaderboard.value = 1;
        dropLeaderboard.value = 0;


        strings = new string[]{
            "All Time","Weekly","Daily"
        };
        dropTime.options.Clear();
        foreach (string s in strings)
        {
            Dropdown.OptionData option = new Dropdown.OptionData(){
                text = MyAnqi.NSLocalizedString(s),
            };
            dropTime.options.Add(option);
        }
        dropTime.value = 1;
        dropTime.value = 0;
        // Starts disabled because the first table is the local one, which has no time span;
        // onChangeDropLeaderboard enables it for the other tables.
        dropTime.interactable = false;

        bDropdownReady = true;
    }

    public void onChangeDropLeaderboard()
    {
        if (!bDropdownReady)
        {
            return;
        }
        // The dropdown index is cast straight to TableViewType, so the option order must match the
        // enum order.
        iTableViewType = (TableViewType)dropLeaderboard.value;
        dropTime.interactable = (iTableViewType != TableViewType._LocalUserScore);
        if (iTableViewType == TableViewType._LocalUserScore)
        {
            TogglePanelAndButton(TableViewType._LocalUserScore);
        }
        else
        {
            // Passes true so that the table is reset for the new selection.
            OnClickGetMoreLeaderboardData(iTableViewType, iScoreTimeType, true);
        }
    }


    public void onChangeDropTime()
    {
        if (!bDropdownReady)
        {
            return;
        }
        iScoreTimeType = (ScoreTimeType)dropTime.value;
        // Keeps the current table type and reloads it for the new time span.
        OnClickGetMoreLeaderboardData(iTableViewType, iScoreTimeType, true);
    }


    public void onClickScore()
    {
        if (Qipan.instance != null)
        {
            Qipan.instance.PlaySound("click2.wav");
        }
        TogglePanelAndButton(TableViewType._LocalUserScore);
    }

    public void OnClickGetMoreLeaderboardData(TableViewType iTableType, ScoreTimeType iTimeType, bool bResetTable)
    {
        TogglePanelAndButton(iTableType);
        iTableViewType = iTableType;
        iScoreTimeType = iTimeType;
        MyScoreCenterTableViewController.instance.iTableTypeIndex = iTableType;
        MyScoreCenterTableViewController.instance.iTimeTypeIndex = iTimeType;
        // bResetTable is true when called from the dropdowns and false when called from a cell's
        // load-more button.
        StartCoroutine(MyScoreCenter.instance.LoadTopScoresWithMyOwnRankScore(iTableType, iTimeType, bResetTable, false));
    }

    public void backToMain()
    {
        Application.UnloadLevel("ScoreScene");
    }

    void TogglePanelAndButton(TableViewType iType)
    {
        // Only the panel matching the given type stays active, and the table view is then
        // reloaded.
        panelScore.SetActive(iType == TableViewType._LocalUserScore);
        panelMyScoreCenterBestTime.SetActive(iType == TableViewType._MyScoreCenterBestTime);
        panelMyScoreCenterCompletion.SetActive(iType == TableViewType._MyScoreCenterCompletion);
        MyScoreCenterTableViewController.instance.ReloadData();
    }


    void ToggleTimeButton(ScoreTimeType iType)
    {

    }

    public void onClickGooglePlayGames()
    {
        MyAnqi.instance.ShowGoogleLeaderboard(0);
    }

    public void onClickGooglePlayGamesAchivements()
    {
        MyAnqi.instance.ShowGoogleLeaderboard(1);
    }
}
