/*
 * One dated follower count; NbFollowers may be null.
 */
using System;

namespace Eltaria.DataObject.SocialAccount.Followers
{
    public class SoaFollowersHistoryDataSdo
    {
        public DateTime Date { get; set; }
        public int? NbFollowers { get; set; }
    }
}
