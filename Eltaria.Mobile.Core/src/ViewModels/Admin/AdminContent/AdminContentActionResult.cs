using System;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    /// <summary>
    /// What the moderator did with a post, so the admin list can drop it.
    /// </summary>
    public class AdminContentActionResult
    {
        public AdminContentActionResult(AdminContentActionState state, Guid postId)
        {
            State = state;
            PostId = postId;
        }

        public AdminContentActionState State { get; set; }

        public Guid PostId { get; set; }
    }
}
