/*
 * Read model for one entry in a user's publishing list. The preview, media, target network,
 * displayed date and publish state are computed from the settable properties on each read, so they
 * always follow the latest values. SharedAt dominates: once it is set, the entry reads as shared
 * and can no longer be edited.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Share.TargetAudience;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.UserPublishing.List
{
    public class UserPublishingItemSdo
    {
        public Guid PotId { get; set; }
        public Guid ContentId { get; set; }
        public string Comment { get; set; }
        public bool HasSubmitedUrl => !string.IsNullOrWhiteSpace(SubmittedUrl);
        public string SubmittedUrl { get; set; }
        /// <summary>
        /// A preview needs a non-blank submitted URL plus at least one non-blank title, image or
        /// description. A URL on its own gives false.
        /// </summary>
        public bool HasPreview => HasSubmitedUrl && (!string.IsNullOrWhiteSpace(PreviewTitle) || !string.IsNullOrWhiteSpace(PreviewImageUrl) || !string.IsNullOrWhiteSpace(PreviewDescription));
        public string PreviewTitle { get; set; }
        public string PreviewImageUrl { get; set; }
        public string PreviewDescription { get; set; }
        public List<UserPublishingItemMediaSdo> Medias { get; set; }
        /// <summary>
        /// When ToEnumSafeSdo yields null for TargetNetworkName, facebook is used.
        /// </summary>
        public SocialNetworkNameSdo TargetNetwork => TargetNetworkName.ToEnumSafeSdo<SocialNetworkNameSdo>(true) ?? SocialNetworkNameSdo.facebook;
        public string TargetNetworkName { get; set; }
        public ScheduledStateSdo? ScheduledState { get; set; }
        public Guid? ScheduleId { get; set; }
        public DateTime? ScheduledForUtc { get; set; }
        public string TargetUserAccount { get; set; }
        public bool IsCompanyShare { get; set; }

        public List<Guid> GetMediaIds()
        {
            // A null Medias list gives an empty list, never null, so HasMedias reads false instead
            // of throwing.
            return Medias?.Select(m => m.Id)?.ToList() ?? new List<Guid>();
        }

        public bool HasMedias => GetMediaIds().Any();

        public DateTime CreatedAt { get; set; }
        public DateTime? SharedAt { get; set; }

        public DateTime DisplayedDate => GetDisplayedDate();

        [JsonConverter(typeof(StringEnumConverter))]
        public UserPublishingItemStateSdo PublishState => GetPublishState();

        /// <summary>
        /// True only when a schedule state exists and its CanBeCancelled returns true. A null state
        /// gives false.
        /// </summary>
        public bool CanScheduleBeCanceled => ScheduledState?.CanBeCancelled() == true;

        public bool CanBeEdited => SharedAt == null;

        public bool CanBeDeleted { get; set; }

        public bool CanBeSavedAsDraft { get; set; }

        public TargetAudienceSdo TargetAudience { get; set; }
        public string SoaAccountId { get; set; }
        public string SoaAccountKey { get; set; }

        private DateTime GetDisplayedDate()
        {
            // Share time wins, then schedule time, then creation time. For example, a scheduled
            // entry that has not been shared yet shows ScheduledForUtc.
            return SharedAt ?? ScheduledForUtc ?? CreatedAt;
        }

        private UserPublishingItemStateSdo GetPublishState()
        {
            // A real share time overrides any schedule state, so an entry with SharedAt set and an
            // ERROR schedule still reads Shared.
            if (SharedAt != null)
                return UserPublishingItemStateSdo.Shared;

            if (ScheduledState != null)
            {
                switch (ScheduledState)
                {
                    case ScheduledStateSdo.SHARED:
                        return UserPublishingItemStateSdo.Shared;
                    case ScheduledStateSdo.PLANNED:
                    case ScheduledStateSdo.WAITING_FOR_TREATMENT:
                        return UserPublishingItemStateSdo.SchedulePlanned;
                    case ScheduledStateSdo.CANCELED:
                        return UserPublishingItemStateSdo.ScheduleCancel;
                    case ScheduledStateSdo.ERROR:
                        return UserPublishingItemStateSdo.ScheduleError;
                    default:
                        // Any ScheduledState value not handled above throws here, and this
                        // surfaces whenever PublishState is read or serialized.
                        throw new ArgumentOutOfRangeException();
                }
            }

            return UserPublishingItemStateSdo.Created;
        }
    }
}
