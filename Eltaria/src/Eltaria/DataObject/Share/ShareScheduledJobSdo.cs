/*
 * Describes one scheduled share: organization, user id and name, targeted network, scheduled and
 * post ids, scheduled date and a retry count. PostSocType is nullable.
 */
using System;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Share
{
    public class ShareScheduledJobSdo
    {
        public ShareScheduledJobSdo() { }

        public Guid OrganizationId { get; set; }

        public Guid UserId { get; set; }

        public string Username { get; set; }
        
        public string TargetedNetwork { get; set; }

        public Guid ScheduledId { get; set; }

        public Guid PostId { get; set; }

        public DateTime ScheduledDate { get; set; }

        public int NbRetry { get; set; }

        public PostSocTypeSdo? PostSocType { get; set; }
    }
}
