/*
 * Records a post's state, creation and update times, creator and last editor. For copies, it also
 * holds the source PotId, the copy context and the source post's own history, which can nest
 * further.
 */
using Eltaria.DataObject.Post.DeepCopy;
using Eltaria.DataObject.User;
using Eltaria.DataObject.WebAPI.ApiResponses.Admin.History;
using System;

namespace Eltaria.DataObject.Post
{
    public class PostSocHistoryInfosSdo
    {
        public PostSocStateSdo PostSocState { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        public UserLightSdo Creator { get; set; }
        public UserLightSdo LastEditor { get; set; }
        public Guid? OriginalPotId { get; set; }
        public PostDeepCopyContext? CopyContext { get; set; }
        public PostSocHistoryInfosSdo OriginalPost { get; set; }
    }
}
