using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Channel.User
{
    /// <summary>
    /// Content admin right on a single channel, limited to a set of post display types.
    /// </summary>
    public class ChannelContentAdminSdo
    {
        public Guid ChaId { get; set; }
        public string ChannelName { get; set; }
        public bool HasChannelPicture { get; set; }
        public string ChannelColor { get; set; }
        public Guid UsrId { get; set; }
        public string UserFullName { get; set; }
        public List<PostDisplayTypeSdo> PostDisplayTypes { get; set; }

        public bool IsRuleAssignment { get; set; }

        /// <summary>
        /// is in charge for editing content inside the channel of its channel
        /// </summary>
        public bool CanEdit(Guid chaId, PostDisplayTypeSdo postDisplayType)
        {
            // Both the channel id and the display type must match; either one alone gives no
            // right.
            var can = false;
            if (ChaId == chaId)
            {
                // A null type list means no display type is allowed.
                var authorizedPostDisplayType = PostDisplayTypes ?? new List<PostDisplayTypeSdo>();
                can = authorizedPostDisplayType.Contains(postDisplayType);
            }

            return can;
        }

        /// <summary>
        /// is authorized to add a content with the given post display type for its channel
        /// </summary>
        public bool CanAdd(PostDisplayTypeSdo postDisplayType)
        {
            // Does not check the channel; the caller must know it is this admin's channel.
            var authorizedPostDisplayType = PostDisplayTypes ?? new List<PostDisplayTypeSdo>();
            return authorizedPostDisplayType.Contains(postDisplayType);
        }
    }
}
