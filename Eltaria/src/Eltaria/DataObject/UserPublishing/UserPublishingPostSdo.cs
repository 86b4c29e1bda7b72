/*
 * Carries a user publication's content, media, target network, share mode, schedule and queue
 * settings. The target audience travels as a JSON string and is deserialized only when asked for.
 */
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Share.TargetAudience;
using Eltaria.DataObject.Social;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Eltaria.DataObject.UserPublishing
{
    public class UserPublishingPostSdo
    {
        public Guid PotId { get; set; }
        public Guid ContentId { get; set; }
        public string Comment { get; set; }
        public string SubmittedUrl { get; set; }
        public string PreviewTitle { get; set; }
        public string PreviewImageUrl { get; set; }
        public string PreviewDescription { get; set; }
        public IEnumerable<UserPublishingPostMediaSdo> Medias { get; set; }
        public SocialNetworkNameSdo TargetNetwork { get; set; }
        public PostShareModeSdo PostShareMode { get; set; }
        public Guid? ScheduleId { get; set; }
        public DateTime? ScheduledForUtc { get; set; }
        public string TargetUserAccount { get; set; }
        public bool IsAddToQueue { get; set; } = false;
        public ShareAddToQueueStateSdo AddToQueueState { get; set; }
        public string TimeZone { get; set; }

        public TargetAudienceSdo GetTargetAudience()
        {
            // Blank or whitespace text yields null without a parse attempt. Each call deserializes
            // again and returns a new object.
            return string.IsNullOrWhiteSpace(TargetAudienceSerialized) ? null : JsonConvert.DeserializeObject<TargetAudienceSdo>(TargetAudienceSerialized);
        }

        public string TargetAudienceSerialized { get; set; }

        /// <summary>
        /// Any non-empty TargetUserAccount other than the literal "myAccount" counts as a company
        /// share. Null, empty or "myAccount" give false.
        /// </summary>
        public bool IsCompanyShare => !string.IsNullOrEmpty(TargetUserAccount) && TargetUserAccount != "myAccount";

        public List<Guid> GetMediaIds()
        {
            // Ids equal to default(Guid) are dropped, so HasMedias is false when no media has a
            // set Id. A null Medias gives an empty list.
            return Medias?.Select(m => m.Id).Where(m => !m.Equals(default(Guid)))?.ToList() ?? new List<Guid>();
        }

        public bool HasMedias()
        {
            return GetMediaIds().Any();
        }
    }
}
