using UnityEngine;

namespace MyTableViewScore
{
    /// <summary>
    /// The base of the score table's rows.
    /// </summary>
    public class TableViewCell : MonoBehaviour
    {
    }
}
