using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Channel.User
{
    /// <summary>
    /// Content editor right on a channel, limited by display types, action level and group.
    /// </summary>
    public class ChannelContentEditorSdo
    {
        public ChannelContentEditorSdo()
        {
        }

        public Guid CceId { get; set; }
        public Guid ChaId { get; set; }
        public string ChannelName { get; set; }
        public bool HasChannelPicture { get; set; }
        public string ChannelColor { get; set; }
        public Guid UsrId { get; set; }
        public string UserFullName { get; set; }
        public List<PostDisplayTypeSdo> PostDisplayTypes { get; set; }
        public Guid GrpId { get; set; }
        public ChannelContentEditorActionSdo Action { get; set; }
        public bool IsRuleAssignment { get; set; }

        /// <summary>
        /// is authorized to edit content insite its own channel, and display type has to be authorized
        /// </summary>
        public bool CanEdit(Guid chaId, PostDisplayTypeSdo postDisplayType)
        {
            var can = false;
            if (ChaId == chaId)
            {
                var authorizedPostDisplayType = PostDisplayTypes ?? new List<PostDisplayTypeSdo>();
                can = authorizedPostDisplayType.Contains(postDisplayType);
            }

            return can;
        }

        /// <summary>
        /// is authorized to add content with the given post display type for its channel.
        /// assumes that the channel of the post is known to be theirs, since fore now you can only add contents in your own channels
        /// </summary>
        public bool CanAdd(PostDisplayTypeSdo postDisplayType)
        {
            var authorizedPostDisplayType = PostDisplayTypes ?? new List<PostDisplayTypeSdo>();
            return authorizedPostDisplayType.Contains(postDisplayType);
        }

        /// <summary>
        /// is authorized to save the modifications but not post it (can set the status to submitted)
        /// </summary>
        public bool CanSave(Guid chaId, PostDisplayTypeSdo postDisplayType, bool isPostPublishAction)
        {
            // Saving of any kind first needs the edit right for this channel and type.
            if (!CanEdit(chaId, postDisplayType))
            {
                return false;
            }

            // A plain save needs only the edit right; a save that publishes also needs publish
            // rights.
            return !isPostPublishAction || CanPublish();
        }

        /// <summary>
        /// is authorized to post it (can set the status to published)
        /// </summary>
        public bool CanPublish()
        {
            // Only the Publish action grants publishing; every other action value denies it.
            return Action == ChannelContentEditorActionSdo.Publish;
        }

        /// <summary>
        /// can publish post for all users of its channel
        /// </summary>
        public bool IsAudienceFullAccess()
        {
            // An empty group id means the editor is not restricted to one group of the channel.
            return GrpId == Guid.Empty;
        }
    }
}
