namespace Eltaria.DataObject.Leaderboards
{
	public static class LeaderboardTypeExtensions
	{
		/// <summary>
		/// Enabled returns true for everyone. AdminOnly returns true only when isAdmin is true, and any
		/// other value returns false.
		/// </summary>
		public static bool DisplayLeaderboardFrontMenu(this LeaderboardDisplayTypeSdo type, bool isAdmin)
		{
			return ((type == LeaderboardDisplayTypeSdo.Enabled) || ((type == LeaderboardDisplayTypeSdo.AdminOnly) && isAdmin));
		}
	}
}
