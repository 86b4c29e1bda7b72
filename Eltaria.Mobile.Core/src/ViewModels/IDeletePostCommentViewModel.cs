/*
 * Contract for a view model offering async commands to delete a comment or open its action sheet.
 */
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using MvvmCross.Commands;

namespace Eltaria.Mobile.Core.ViewModels
{
    public interface IDeletePostCommentViewModel
    {
        IMvxAsyncCommand<CommentViewModel> DeletePostCommentCommand { get; }

        IMvxAsyncCommand<CommentViewModel> ShowActionSheetCommand { get; }
    }
}
