using Eltaria.DataObject.User.Leaderboard;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Leaderboards
{
	/// <summary>
	/// Holds one company's top users plus the users ranked around the current user. CurrentGroupId
	/// may be null.
	/// </summary>
	public class CompleteLeaderboardSdo
	{
		/// <summary>
		/// Id of company.
		/// </summary>
		public Guid CompanyId { get; set; }

		/// <summary>
		/// Id of group of current user.
		/// </summary>
		public Nullable<Guid> CurrentGroupId { get; set; }

		/// <summary>
		/// List of top users.
		/// </summary>
		public List<LeaderboardUserSdo> TopUsers { get; set; }

		/// <summary>
		/// List of users near current user.
		/// </summary>
		public List<LeaderboardUserSdo> UsersNearCurrentUser { get; set; }
	}
}
