/*
 * Holds string constants for one cash-total leaderboard and five bonus-cash achievements, named by
 * their thresholds, so other code can refer to them by field name.
 */
using UnityEngine;

public static class GPGSIds
{
    public const string leaderboard_total_cash = "LEADERBOARD_TOTAL_CASH_ID";
    public const string achievement_25_bonuscash = "ACHIEVEMENT_25_BONUSCASH_ID";
    public const string achievement_50_bonuscash = "ACHIEVEMENT_50_BONUSCASH_ID";
    public const string achievement_100_bonuscash = "ACHIEVEMENT_100_BONUSCASH_ID";
    public const string achievement_150_bonuscash = "ACHIEVEMENT_150_BONUSCASH_ID";
    public const string achievement_75_bonuscash = "ACHIEVEMENT_75_BONUSCASH_ID";
}
