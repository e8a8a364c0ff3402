/// <summary>
/// The score tables, in the order of the leaderboard dropdown's options.
/// </summary>
public enum TableViewType { _LocalUserScore, _MyScoreCenterBestTime, _MyScoreCenterCompletion }

/// <summary>
/// The time spans of the online boards, in the order of the time dropdown's options.
/// </summary>
public enum ScoreTimeType { _iScore_AllTime, _iScore_Weekly, _iScore_Daily }

/// <summary>
/// The columns of App.strProductAdmobUnitID.
/// </summary>
public enum AdId { BannerId, BannerId01, InterId, RewardId }

public enum UnityDialogMessageType { }
