using System.Collections.Generic;
using UnityEngine;

namespace MyTableViewScore
{
    /// <summary>
    /// The score table: a cell for each row, the data rows, then the own-rank row where there is one, then
    /// the row of the Next button.
    /// </summary>
    public class MyScoreCenterTableViewController : MonoBehaviour
    {
        public static MyScoreCenterTableViewController instance;
        public TableViewType iTableTypeIndex;
        public ScoreTimeType iTimeTypeIndex;

        public VisibleCounterCell m_cellPrefab;
        public List<VisibleCounterCell> cells = new List<VisibleCounterCell>();

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Fills a cell for each row, reusing those made before, and hides the cells left over.
        /// </summary>
        public void ReloadData()
        {
            int iRowCount = m_cellPrefab.GetTotalDataCount() + (MyScoreCenter.instance.HaveExtraRowToDisplayUserScore(ScoreSceneController.instance.iTableViewType) ? 2 : 1);
            while (cells.Count < iRowCount)
            {
                cells.Add(Instantiate(m_cellPrefab));
            }
            for (int i = 0; i < cells.Count; i++)
            {
                cells[i].gameObject.SetActive(i < iRowCount);
                if (i < iRowCount)
                    cells[i].SetRowNumber(i);
            }
        }
    }
}
