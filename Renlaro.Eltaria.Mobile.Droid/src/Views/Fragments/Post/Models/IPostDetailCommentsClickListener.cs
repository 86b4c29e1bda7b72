/*
 * Declares callbacks for a user image click, passing the user's Guid, and for a long click on a
 * comment.
 */
using System;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models
{
    public interface IPostDetailCommentsClickListener
    {
        void OnUserImageClicked(Guid userId);
        void OnCommentLongClicked(CommentViewModel comment);
    }
}
