using Eltaria.DataObject.User;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Leaderboards
{
	/// <summary>
	/// Ranked users of one company. Board stays null until assigned.
	/// </summary>
	public class LeaderboardSdo
	{
		/// <summary>
		/// Id of company
		/// </summary>
		public Guid CompanyId { get; set; }

		/// <summary>
		/// List of ranked users
		/// </summary>
		public List<UserSdo> Board { get; set; }
	}
}
