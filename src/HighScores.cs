using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class HighScoreRecord
{
    public int totalScore;
    public string dateRecorded;
}

/// <summary>
/// The games the player has recorded, read from highscores.txt in Application.persistentDataPath: one a line,
/// the total score in seconds and the date, tab-separated.
/// </summary>
public static class HighScores
{
    public static List<HighScoreRecord> savedGames = new List<HighScoreRecord>();

    public static void Load()
    {
        savedGames = new List<HighScoreRecord>();
        string strPath = Path.Combine(Application.persistentDataPath, "highscores.txt");
        if (!File.Exists(strPath))
            return;
        foreach (string line in File.ReadAllLines(strPath))
        {
            string[] strs = line.Split('\t');
            savedGames.Add(new HighScoreRecord { totalScore = int.Parse(strs[0]), dateRecorded = strs[1] });
        }
    }
}
