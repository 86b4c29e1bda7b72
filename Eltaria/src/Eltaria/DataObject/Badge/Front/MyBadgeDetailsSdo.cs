/*
 * Extends the badge summary with one level entry per badge criteria, built from the user's earned
 * levels and company-wide ownership figures. The constructor hands its inputs to the base first.
 * It then pairs each criteria with the user's badge of the same level and with that level's
 * ownership percent, and for Rank badges it reorders the levels from highest to lowest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Badge.Enums;

namespace Eltaria.DataObject.Badge.Front
{
	public class MyBadgeDetailsSdo : MyBadgeSdo
	{
		public ICollection<MyBadgeLevelSdo> MyBadgeLevelList { get; set; }
		public bool OnlyOneLevel => MyBadgeLevelList.Count() == 1;
        public string BadgeCulture { get; set; }
        public bool IsCurrentUserBadge { get; set; }

		public MyBadgeDetailsSdo()
        {
		}

		public MyBadgeDetailsSdo(int nbMaxUsers, BadgeSdoWithCriteria badge, UserBadgeStatsSdo userStats, IEnumerable<UserBadgeSdo> userBadgesLevel, 
			string userCulture, bool isCurrentUserBadge, int? level, string defaultLevelName) :
			base(nbMaxUsers, badge, userBadgesLevel, userCulture, level, defaultLevelName)
		{
			userBadgesLevel ??= new List<UserBadgeSdo>();
			// Materializes the sequence once, so the per-criteria lookups below don't enumerate a
			// lazy source again and again.
			userBadgesLevel = userBadgesLevel as IList<UserBadgeSdo> ?? userBadgesLevel.ToList();
            BadgeCulture = badge.GetBadgeCulture(userCulture);
            IsCurrentUserBadge = isCurrentUserBadge;
			// Highest level the user holds, or 0 when the user holds none; each level entry
			// compares its own level to this value to mark the current one.
			var maxUserLevel = userBadgesLevel.OrderByDescending(item => item.Level).FirstOrDefault()?.Level ?? 0;

            MyBadgeLevelList = badge.BadgeCriterias.Select(item 
				=> new MyBadgeLevelSdo(item, userBadgesLevel.FirstOrDefault(userLevel => userLevel.Level == item.Level), 
					userStats.UserBadgeLevelStatSdos.FirstOrDefault(stat => stat.Level == item.Level)?.PercentUsersWithThatLevelForCompany ?? 0, userCulture, maxUserLevel)).ToList();

            if (BadgeType == BadgeTypeSdo.Rank)
                MyBadgeLevelList = MyBadgeLevelList.OrderByDescending(item => item.Level).ToList();
		}
	}
}
