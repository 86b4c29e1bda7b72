/*
 * Represents one social-media publishing item: its times, target network and account, published
 * post reference, state, creator and metric stats. CanHavePostStats and GetStatsLastRetrieveDate
 * read PubState, Network, AccountData, Stats and PublishedAtUtc. SmpCalendarCellSdo calls
 * CanHavePostStats when it builds a cell. Subclasses fix EntityType by overriding its getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Social.Wall;
using Eltaria.DataObject.Social.Wall.Post;
using Eltaria.DataObject.Social.Wall.Tile;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.SocialNetwork.Post;

namespace Eltaria.DataObject.SocialMediaPublishing
{
    public class SmpItemSdo
    {
        public SmpItemSdo()
        {
        }

        public bool CanHavePostStats()
        {
            // Because && binds tighter than ||, a published twitter item qualifies for any
            // account. A published facebook or linkedin item qualifies only when AccountData is a
            // company page, and a null AccountData counts as not one.
            return PubState == SmpStateSdo.published 
                   && (Network == SocialNetworkNameSdo.twitter
                       || (Network == SocialNetworkNameSdo.facebook || Network == SocialNetworkNameSdo.linkedin)
                       && AccountData?.IsCompanyPage == true);
        }

        public Guid SmpId { get; set; }
        public Guid PotId { get; set; }
        public Guid? PscId { get; set; }
        /// <summary>
        /// When the schedule was created on Eltaria
        /// </summary>
        public DateTime CreatedAtUtc { get; set; }
        public DateTime PublishedAtUtc { get; set; }
        public virtual SmpEntityTypeSdo EntityType { get ; set; }
        public SocialNetworkNameSdo Network { get; set; }
        public SmpAccountDataSdo AccountData { get; set; }
        public string PublishedPostLink { get; set; }
        public string PublishedPostId { get; set; }

        public SmpStateSdo PubState { get; set; }
        public Guid CopId { get; set; }
        /// <summary>
        /// User who created the schedule
        /// </summary>
        public Guid CreatorId { get; set; }

        public List<SocialNetworkPostStatItemSdo> Stats { get; set; }
        
        /// <summary>
        /// If the SMP item has been published, this method returns the last time stats are received for that Smp item
        /// </summary>
        /// <returns></returns>
        public DateTime? GetStatsLastRetrieveDate()
        {
            // Returns the newest stat Date. When Stats is null or empty it falls back to
            // PublishedAtUtc. An item in any state other than published returns null.
            if (PubState != SmpStateSdo.published) return null;
            return Stats?.OrderByDescending(s => s.Date)
                .FirstOrDefault()?.Date ?? PublishedAtUtc;
        }

        /// <summary>
        /// A plain Guid equality against CreatorId; Guid.Empty matches only an unset creator.
        /// </summary>
        public bool IsCreatedByMe(Guid currentUsrId)
        {
            return CreatorId == currentUsrId;
        }
    }
}
