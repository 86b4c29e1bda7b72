/*
 * One dated network-size sample; a null size means no value for that date.
 */
using System;

namespace Eltaria.DataObject.User.SocialAccount
{
    public class NetworkSizeStatsEntrySdo
    {
        public DateTime Date { get; set; }

        public int? NetworkSize { get; set; }
    }
}
