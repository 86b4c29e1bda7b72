/*
 * Bundles the images to upload with a new comment. For edits, it also carries the edited comment,
 * the original comment and that comment's index. Every value is fixed at construction.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Core.ViewModels.Upload;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;

namespace Eltaria.Mobile.Core.Messenging.Comments;

public class SendCommentMediasMessage : MvxMessage
{
    /// <summary>
    /// editedComment, originalCommentVm and originalCommentIndex default to null, null and 0, so a
    /// call with only images and a comment describes a new comment.
    /// </summary>
    public SendCommentMediasMessage(object sender, IEnumerable<UploadImageViewModel> images,
        NewPostComment comment, EditPostComment editedComment = null, CommentViewModel originalCommentVm = null,
        int originalCommentIndex = 0) : base(sender)
    {
        Images = images;
        NewComment = comment;
        EditedComment = editedComment;
        OriginalComment = originalCommentVm;
        OriginalCommentIndex = originalCommentIndex;
    }

    public IEnumerable<UploadImageViewModel> Images { get; }
    public NewPostComment NewComment { get; }
    public EditPostComment EditedComment { get; }
    public CommentViewModel OriginalComment { get; }
    public int OriginalCommentIndex { get; }
}
