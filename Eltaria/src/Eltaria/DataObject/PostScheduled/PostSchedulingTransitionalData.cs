/*
 * Flat record of one scheduled post. It keeps the social network and the state as raw strings and
 * an int, not as the typed Sdo forms the calendar tile uses.
 */
using System;

namespace Eltaria.DataObject.PostScheduled
{
    public class PostSchedulingTransitionalData
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public Guid CreatorId { get; set; }
        public string UserFullName { get; set; }
        public Guid PostId { get; set; }
        public string SocialNetworkKey { get; set; }
        public string SocialNetworkName { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime ScheduledFor { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Raw state number; nothing here maps it to PostScheduledStateSdo.
        /// </summary>
        public int ScheduledState { get; set; }
        public bool IsPostAsYourOwn { get; set; }
    }
}
