/*
 * Gathers leaderboard and achievement identifiers as compile-time string constants in one static
 * class. The class has no state or methods, so nothing needs to be set up before these values are
 * read.
 */
namespace M1
{
  public static class GPGSIds
  {
    /// <summary>
    /// Because these are const, each value is copied into any calling assembly at compile time, so
    /// changing a value means rebuilding those callers.
    /// </summary>
    public const string leaderboard_best_scores = "YOUR_LEADERBOARD_BEST_SCORES_ID";
    public const string leaderboard_best_scores_2p_cooperation = "YOUR_LEADERBOARD_BEST_SCORES_2P_COOPERATION_ID";
    public const string leaderboard_completion_2p_competition = "YOUR_LEADERBOARD_COMPLETION_2P_COMPETITION_ID";
    public const string leaderboard_completion_2p_cooperation = "YOUR_LEADERBOARD_COMPLETION_2P_COOPERATION_ID";
    public const string leaderboard_completion = "YOUR_LEADERBOARD_COMPLETION_ID";
    /// <summary>
    /// The five achievement_gloary_stage constants differ only by their trailing number, 1 through
    /// 5.
    /// </summary>
    public const string achievement_gloary_stage_1 = "YOUR_ACHIEVEMENT_GLOARY_STAGE_1_ID";
    public const string achievement_gloary_stage_2 = "YOUR_ACHIEVEMENT_GLOARY_STAGE_2_ID";
    public const string achievement_gloary_stage_3 = "YOUR_ACHIEVEMENT_GLOARY_STAGE_3_ID";
    public const string achievement_gloary_stage_4 = "YOUR_ACHIEVEMENT_GLOARY_STAGE_4_ID";
    public const string achievement_gloary_stage_5 = "YOUR_ACHIEVEMENT_GLOARY_STAGE_5_ID";
    /// <summary>
    /// Leaderboard and achievement members are interleaved rather than grouped, so check the whole
    /// class for duplicates before adding one.
    /// </summary>
    public const string leaderboard_best_scores_2p_competition = "YOUR_LEADERBOARD_BEST_SCORES_2P_COMPETITION_ID";
    public const string leaderboard_relay_total_scores = "YOUR_LEADERBOARD_RELAY_TOTAL_SCORES_ID";
    public const string leaderboard_attacks_2p_competition = "YOUR_LEADERBOARD_ATTACKS_2P_COMPETITION_ID";
    public const string leaderboard_relay_highest_scores = "YOUR_LEADERBOARD_RELAY_HIGHEST_SCORES_ID";
  }
}
