using System;

namespace Eltaria.DataObject.Leaderboards
{
	/// <summary>
	/// Pairs a cache key with its leaderboard group. GroupId may be null.
	/// </summary>
	public class LeaderboardCacheKeySdo
	{
		/// <summary>
		/// Cache key.
		/// </summary>
		public string Key { get; set; }

		/// <summary>
		/// Leaderboard group id.
		/// </summary>
		public Nullable<Guid> GroupId { get; set; }
	}
}
