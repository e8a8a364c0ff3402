/*
 * Fills one row of a score table from whichever table ScoreSceneController currently has selected:
 * the local saved-games list, or the leaderboard rows that MyScoreCenter has downloaded.
 * SetRowNumber turns a zero-based row index into one of four layouts: a data row, an extra row
 * with the user's own rank after the loaded rows, a row that swaps its labels for a load-more
 * button, or a placeholder row of dashes. The table and time type are read from
 * ScoreSceneController.instance on each call, so that instance must exist before cells are filled.
 * Clicking the button asks the controller to fetch more scores.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MyTableViewScore
{
    public class VisibleCounterCell : TableViewCell
    {
        public Text m_rowNumberText;
        public Text m_NameLabel;
        public Text m_ScoreLabel;

        public Button buttonPressForNext10Scores;
        public Text txtNext10Scores;

        int m_numTimesBecameVisible;

        void SetPhoto(int iSex)
        {
        }


        /// <summary>
        /// Counts the rows that have data: the length of the saved-games list for the local table,
        /// otherwise the number of scores MyScoreCenter has loaded so far for the current table
        /// type.
        /// </summary>
        public int GetTotalDataCount()
        {
            int iLen = 0;

            if (GetiTableTypeIndex() == TableViewType._LocalUserScore)
            { 
                iLen = HighScores.savedGames.Count;
            }
            else
            {
                iLen = MyScoreCenter.instance.GetTotalLoadedScoreCount(GetiTableTypeIndex());
            }

            return iLen;
        }

        /// <summary>
        /// Shows either the button or the three labels, never both, so a reused cell drops the
        /// widgets of its previous layout.
        /// </summary>
        void ToggleRowsLabelAndButton(bool bShowButton)
        {
            buttonPressForNext10Scores.gameObject.SetActive(bShowButton);
            m_rowNumberText.gameObject.SetActive(!bShowButton);
            m_NameLabel.gameObject.SetActive(!bShowButton);
            m_ScoreLabel.gameObject.SetActive(!bShowButton);
        }

        /// <summary>
        /// Best-time and local tables hold time values and are formatted through
        /// MyAnqi.GetTimeScore; other tables show the plain integer.
        /// </summary>
        string GetFormatedScoreString(int iScore)
        {
            string str = string.Empty;
            if (GetiTableTypeIndex() == TableViewType._MyScoreCenterBestTime
                || GetiTableTypeIndex() == TableViewType._LocalUserScore)
            {
                str = MyAnqi.GetTimeScore(iScore);
            }
            else
            {
                str = iScore.ToString();
            }

            return str;
        }

        public void SetRowNumber(int rowNumberIndex)
        {
            // Reset to visible labels and white text first, because a reused cell would otherwise
            // keep the button or the highlight of its previous row.
            ToggleRowsLabelAndButton(false);
            SetLabelTextColor(false);

            // Example: index 0 is shown as "01".
            int iRowNo = rowNumberIndex + 1;

            int iTotalDataCount = GetTotalDataCount();

             // When true, the position just after the loaded data is taken by the user's own rank,
             // which moves the button row down by one.
             bool bMyOwnRankExtra = MyScoreCenter.instance.HaveExtraRowToDisplayUserScore(GetiTableTypeIndex());

            if (iRowNo <= iTotalDataCount)
            { 
                if (GetiTableTypeIndex() == TableViewType._LocalUserScore)
                {
                    // On a local row the name column shows the formatted score and the score
                    // column shows the recorded date.
                    HighScoreRecord record = HighScores.savedGames[rowNumberIndex];
                    m_rowNumberText.text = iRowNo.ToString("00");
                    m_NameLabel.text = GetFormatedScoreString(record.totalScore);
                    m_ScoreLabel.text = record.dateRecorded;
                }
                else
                { 
                    string s = MyScoreCenter.instance.listUnityLoadedLeaderboardScores[(int)GetiTableTypeIndex()][rowNumberIndex];

                    // Entries are tab-separated, and fields 1, 2 and 4 are used as name, score and
                    // the value passed to SetPhoto. Entries with fewer than five fields leave the
                    // labels holding their earlier text, and int.Parse throws on a non-numeric
                    // field.
                    string[] strs = s.Split('\t');

                    if (strs.Length >= 5)
                    {
                        m_rowNumberText.text = (iRowNo).ToString("00");
                        m_NameLabel.text = strs[1];
                        m_ScoreLabel.text = GetFormatedScoreString(int.Parse(strs[2]));

                        int iMyOwnRank = MyScoreCenter.instance.GetMyRankNo(GetiTableTypeIndex());

                        // Both rank and name must match, so a player with the same name at another
                        // rank is not highlighted.
                        if (iMyOwnRank == iRowNo && strs[1] == MyScoreCenter.instance.GetUserName())
                        {
                            SetLabelTextColor(true);
                        }
                        int iSex = int.Parse(strs[4]);
                        SetPhoto(iSex);
                    }
                }
            }
            else if (bMyOwnRankExtra && iRowNo == (iTotalDataCount + 1) && GetiTableTypeIndex() != TableViewType._LocalUserScore)
            {
                // Shows the user's real rank rather than iRowNo. Example: with 20 loaded and rank
                // 57, row 21 reads "57".
                int iMyOwnRank = MyScoreCenter.instance.GetMyRankNo(GetiTableTypeIndex());
                m_rowNumberText.text = iMyOwnRank.ToString("00");
                m_NameLabel.text = MyScoreCenter.instance.GetUserName();
                m_ScoreLabel.text = GetFormatedScoreString(MyScoreCenter.instance.GetMyScore(GetiTableTypeIndex()));
                SetLabelTextColor(true);
            }
            else if ((bMyOwnRankExtra && iRowNo == (iTotalDataCount + 2))
                     || (!bMyOwnRankExtra && iRowNo == (iTotalDataCount + 1))
            )
            #region Toggle Button Passing 10 Scores
            {
                // In the local table this position gets dashes, not a button.
                if (GetiTableTypeIndex() != TableViewType._LocalUserScore)
                {
                    ToggleRowsLabelAndButton(true);
                    int iTotal = MyScoreCenter.instance.iTotalScoreCount[(int)GetiTableTypeIndex()];
                    // Example: 25 total with 20 loaded gives min(10, 25-20) = 5.
                    int iNext10 = Mathf.Min(10, iTotal - iTotalDataCount);

                    // When no scores are left (iNext10 <= 0), only "Total 25" is shown; with the
                    // example above the text is "Next 5 / Total 25", with localized words.
                    txtNext10Scores.text = (iNext10 > 0 ? MyAnqi.NSLocalizedString("Next") + " " + iNext10.ToString() + " / " : string.Empty) + MyAnqi.NSLocalizedString("Total") + " " + iTotal;
                }
                else
                {
                    m_rowNumberText.text = iRowNo.ToString("00");
                    m_NameLabel.text = "-";
                    m_ScoreLabel.text = "-";
                }

            }
            #endregion
            else 
            {
                // Any row past the button position shows its number and dashes.
                m_rowNumberText.text = iRowNo.ToString("00");
                m_NameLabel.text = "-";
                m_ScoreLabel.text = "-";
            }

            // The font size is set on every call, whatever branch ran.
            m_rowNumberText.fontSize = 32;
            m_NameLabel.fontSize = 32;
            m_ScoreLabel.fontSize = 32;
        }


        void SetLabelTextColor(bool bIsMyScore)
        {
            m_rowNumberText.color = (bIsMyScore ? Color.red : Color.white);
            m_NameLabel.color = (bIsMyScore ? Color.red : Color.white);
            m_ScoreLabel.color = (bIsMyScore ? Color.red : Color.white);
        }


        public void NotifyBecameVisible()
        {
            m_numTimesBecameVisible++;
        }

        public void OnClickPressForNext10Scores()
        {
            if (MyScoreCenter.instance.CanDownLoadedMoreData(GetiTableTypeIndex()))
            {
                // Passes false for bResetTable, unlike the dropdown handlers in
                // ScoreSceneController, which pass true.
                ScoreSceneController.instance.OnClickGetMoreLeaderboardData(GetiTableTypeIndex(), GetiTimeTypeIndex(), false);
            }
        }

        /// <summary>
        /// Reads the controller's current selection instead of storing it in the cell, so every
        /// cell follows a dropdown change on the next reload.
        /// </summary>
        TableViewType GetiTableTypeIndex()
        {
            return ScoreSceneController.instance.iTableViewType;
        }

        ScoreTimeType GetiTimeTypeIndex()
        {
            return ScoreSceneController.instance.iScoreTimeType;
        }
    }
}
