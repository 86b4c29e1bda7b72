/*
 * Converts a leaderboard limit type into its window length, in months or in days; a value that a
 * method does not cover returns null.
 */
using System.ComponentModel;

namespace Eltaria.DataObject.Leaderboards
{
	public static class LeaderboardLimitTypeSdoExtensions
	{
		public static int? GetNbMonth(this LeaderboardLimitTypeSdo limit)
		{
			switch (limit)
			{
				case LeaderboardLimitTypeSdo.quarter:
					return 3;
				case LeaderboardLimitTypeSdo.lastmonth:
				case LeaderboardLimitTypeSdo.month:
					return 1;
				// The day-based values (lastday, lastweek, last28days) also fall here and return
				// null.
				default:
					return null;
			}
		}

		public static int? GetNbDay(this LeaderboardLimitTypeSdo limit)
		{
			switch (limit)
			{
				case LeaderboardLimitTypeSdo.lastday:
					return 1;
				case LeaderboardLimitTypeSdo.lastweek:
					return 7;
				case LeaderboardLimitTypeSdo.last28days:
					return 28;
				default:
					return null;
			}
		}
	}
}
