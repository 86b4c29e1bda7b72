/*
 * Reports the progress view model of a comment being created or edited. For edits, it also carries
 * the original comment and that comment's index.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.Services.PostComments;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Eltaria.Mobile.Core.Messenging.Comments;

public class ReportCommentCreationProgressMessage : MvxMessage
{
    /// <summary>
    /// With the defaults, the message describes a new comment: IsEdit is false, there is no
    /// original comment and the index is 0. Because 0 is also the first position, IsEdit is what
    /// marks an edit.
    /// </summary>
    public ReportCommentCreationProgressMessage(object sender, CommentUploadProgressViewModel reportViewModel,
        bool isEdit = false, CommentViewModel originalCommentVm = null, int originalCommentIndex = 0) : base(sender)
    {
        ReportViewModel = reportViewModel;
        IsEdit = isEdit;
        OriginalComment = originalCommentVm;
        OriginalCommentIndex = originalCommentIndex;
    }

    public CommentUploadProgressViewModel ReportViewModel { get; set; }

    public bool IsEdit { get; set; }
    public CommentViewModel OriginalComment { get; }
    public int OriginalCommentIndex { get; }
}
