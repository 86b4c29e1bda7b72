using System;

namespace Eltaria.DataObject.Leaderboards
{
	public class LeaderboardConfigSdo
	{
		/// <summary>
		/// Until they are set, both reset dates stay at DateTime.MinValue and PivotGroupLevel stays
		/// at 0. The bool flags stay false.
		/// </summary>
		public LeaderboardConfigSdo()
		{ }

		/// <summary>
		/// Who can see the leaderboard.
		/// </summary>
		public LeaderboardDisplayTypeSdo DisplayType { get; set; }

		/// <summary>
		/// Reset day / month / Never ?
		/// </summary>
		public LeaderboardLimitTypeSdo ResetType { get; set; }

		/// <summary>
		/// Last tomorrow date where leaderbaord was reset (or reset if not yet done)
		/// </summary>
		public DateTime LastTomorrowResetDate { get; set; }

		/// <summary>
		/// Last date where leaderboard was reset. It can be a day, month or year date, depending on ResetType property.
		/// </summary>
		public DateTime LastResetDate { get; set; }

		/// <summary>
		/// If group id is null, algo have to search leaderboard with group id null.
		/// </summary>
		public Nullable<Guid> GroupId { get; set; }

		/// <summary>
		/// Group level used for leaderboard pivot group level for company top.
		/// </summary>
		public int PivotGroupLevel { get; set; }

		/// <summary>
		/// Display points or not in leaderboard.
		/// </summary>
		public bool DisplayPoints { get; set; }

		/// <summary>
		/// Display rank or not in leaderboard.
		/// </summary>
		public bool DisplayRank { get; set; }
	}
}
