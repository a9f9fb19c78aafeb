/// <summary>
/// Holds string constants for seven achievement identifiers and one leaderboard identifier, so
/// callers use field names instead of repeating literals; as const fields, their values are
/// compiled into any code that reads them.
/// </summary>
public static class GPGSIds
{
    public const string achievement_explorer = "YOUR_ACHIEVEMENT_EXPLORER_ID";
    public const string achievement_unstoppable = "YOUR_ACHIEVEMENT_UNSTOPPABLE_ID";
    public const string achievement_machine = "YOUR_ACHIEVEMENT_MACHINE_ID";
    public const string achievement_rookie = "YOUR_ACHIEVEMENT_ROOKIE_ID";
    public const string achievement_color_blind = "YOUR_ACHIEVEMENT_COLOR_BLIND_ID";
    public const string achievement_collector = "YOUR_ACHIEVEMENT_COLLECTOR_ID";
    /// <summary>
    /// The only leaderboard identifier here, placed among the achievement fields.
    /// </summary>
    public const string leaderboard_high_score = "YOUR_LEADERBOARD_HIGH_SCORE_ID";
    public const string achievement_adventurer = "YOUR_ACHIEVEMENT_ADVENTURER_ID";
}
