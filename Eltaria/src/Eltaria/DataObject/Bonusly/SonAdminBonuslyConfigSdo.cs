/*
 * Holds the point setting for one social action: how many actions earn how many points, audit
 * dates and user ids, and display text. ActionLeftBeforePoints and its formatted form track how
 * many actions remain before points are granted.
 */
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.Bonusly
{
    public class SonAdminBonuslyConfigSdo
    {
        public SonAdminBonuslyConfigSdo()
        {

        }

        public Guid BonuslyConfigurationId { get; set; }
        public int ActionCount { get; set; }
        public int PointsBonusly { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public Guid CreatorId { get; set; }
        public Guid UpdaterId { get; set; }
        public string FormattedText { get; set; }

        public int ActionLeftBeforePoints { get; set; }

        public string FormattedActionLeftBeforePoints { get; set; }

    }
}
