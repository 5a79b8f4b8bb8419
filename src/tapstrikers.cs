/// <summary>
/// Holds the ranking leaderboard identifier as a const, which callers embed at compile time.
/// </summary>
public static class tapstrikers
{
	public const string leaderboard_ranking = "LEADERBOARD_ID_PLACEHOLDER";
}
