/*
 * Links one user to one badge at one level, with AddDate, the AddedByUser record and a RankNbWin
 * count.
 */
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.Badge
{
    public class UserBadgeSdo
    {
        public Guid UserId { get; set; }
        public Guid BadId { get; set; }
        public UserLightSdo UserSdo { get; set; }
        public DateTime AddDate { get; set; }
        public int Level { get; set; }
        public UserLightSdo AddedByUser { get; set; }
        public int RankNbWin { get; set; }
    }
}
