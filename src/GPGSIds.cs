/// <summary>
/// Holds string constants used as identifiers for seven achievements and one high-score
/// leaderboard; because they are const fields, their values are compiled into every call site that
/// reads them.
/// </summary>
public static class GPGSIds
{
	public const string achievement_easy = "YOUR_ACHIEVEMENT_EASY_ID";
	public const string achievement_hard = "YOUR_ACHIEVEMENT_HARD_ID";
	public const string achievement_medium = "YOUR_ACHIEVEMENT_MEDIUM_ID";
	public const string leaderboard_high_score = "YOUR_LEADERBOARD_HIGH_SCORE_ID";
	public const string achievement_lot_of_fun = "YOUR_ACHIEVEMENT_LOT_OF_FUN_ID";
	public const string achievement_best_fighter = "YOUR_ACHIEVEMENT_BEST_FIGHTER_ID";
	public const string achievement_endless_winners = "YOUR_ACHIEVEMENT_ENDLESS_WINNERS_ID";
	public const string achievement_pvp_winners = "YOUR_ACHIEVEMENT_PVP_WINNERS_ID";
}
