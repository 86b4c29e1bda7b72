using System;

namespace Eltaria.DataObject.Leaderboards
{
	/// <summary>
	/// Display switches for leaderboards. Every bool defaults to false and GroupId to null until
	/// assigned.
	/// </summary>
	public class LeaderboardDisplayConfigSdo
	{
		/// <summary>
		/// Enum SDO representing who can see leaderboards and who can't.
		/// </summary>
		public LeaderboardDisplayTypeSdo DisplayType { get; set; }

		/// <summary>
		/// Id of paren group of user who apply rank.
		/// </summary>
		public Nullable<Guid> GroupId { get; set; }

		/// <summary>
		/// Is user can be display leaderboard category action in social massage or not.
		/// </summary>
		public bool DisplayLeaderboard { get; set; }

		/// <summary>
		/// Is user can be display summary or not.
		/// </summary>
		public bool DisplaySummary { get; set; }

		/// <summary>
		/// Is user can be display rank or not in leaderboard.
		/// </summary>
		public bool DisplayRank { get; set; }

		/// <summary>
		/// Is user can be display points or not in leaderboard.
		/// </summary>
		public bool DisplayPoints { get; set; }
	}
}
