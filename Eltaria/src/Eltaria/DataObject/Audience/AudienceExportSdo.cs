/*
 * Holds one audience's name, last update time, last editor and creator, plus counts of its users
 * and of each kind of item tied to it, shaped as one exported row.
 */
using System;

namespace Eltaria.DataObject.Audience
{
    public class AudienceExportSdo
    {
        public string Name { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastEditor { get; set; }
        public string Creator { get; set; }
        /// <summary>
        /// Every count is a plain int, so any count left unset exports as zero.
        /// </summary>
        public int NbUsers { get; set; }
        public int NbChallenges { get; set; }
        public int NbChannels { get; set; }
        public int NbNewsletters { get; set; }
        public int NbPosts { get; set; }
        public int NbManagedRooms { get; set; }
        public int NbMyApps { get; set; }
        public int NbCampaigns { get; set; }
        public int NbPraises { get; set; }
        public int NbBadges { get; set; }
        public int NbAlerts { get; set; }
    }
}
