/*
 * Shows the action sheet for a comment in a live stream. It exposes delete, report and cancel
 * commands, and their availability follows the comment passed in at navigation. Every command
 * first closes the sheet. Delete then runs the command of the screen that holds the comment, and
 * report then opens the report sheet for that comment.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Abuse;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.ReportContent;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Eltaria.Mobile.Core.ViewModels
{
    /// <summary>
    /// Action sheet of a live comment: delete it, through the screen that lists it, or report it.
    /// </summary>
    public class LiveCommentActionSheetViewModel : BaseViewModel<LiveCommentActionSheetViewModel.Navigation>
    {
        private CommentViewModel _comment;

        /// <summary>
        /// CanDelete and CanReport are computed from Comment and have no fields of their own, so
        /// bindings are told to read them again whenever the comment is replaced.
        /// </summary>
        public CommentViewModel Comment
        {
            get => _comment;
            set
            {
                SetProperty(ref _comment, value);
                RaisePropertyChanged(() => CanDelete);
                RaisePropertyChanged(() => CanReport);
            }
        }

        public bool CanDelete => Comment?.CanUserDeleteComment == true;

        /// <summary>
        /// Reporting needs a comment post whose author differs from the current user's id, so users
        /// cannot report their own comments.
        /// </summary>
        public bool CanReport => Comment?.CommentPost != null
                                 && Comment.CommentPost.AuthorId != EltariaApp.Instance.CurrentUserProfile?.User?.Id;

        /// <summary>
        /// Each read of a command property builds a new command instance.
        /// </summary>
        public IMvxAsyncCommand DeleteCommand => new MvxAsyncCommand(DoDelete);

        public IMvxAsyncCommand ReportCommand => new MvxAsyncCommand(DoReport);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => NavigationService.Instance.Close(this));

        protected override void PrepareImpl(Navigation parameter)
        {
            Comment = parameter.Comment;
        }

        /// <summary>
        /// The sheet closes before deleting. The deletion itself is done by the parent's
        /// DeletePostCommentCommand, so a comment with no Parent is never deleted here.
        /// </summary>
        private async Task DoDelete()
        {
            await NavigationService.Instance.Close(this);
            if (Comment?.Parent != null)
            {
                await Comment.Parent.DeletePostCommentCommand.ExecuteAsync(Comment);
            }
        }

        /// <summary>
        /// Closes first, then opens the report sheet in place of this one. A comment without a
        /// CommentPost closes the sheet and opens nothing.
        /// </summary>
        private async Task DoReport()
        {
            await NavigationService.Instance.Close(this);
            if (Comment?.CommentPost == null)
            {
                return;
            }

            // The report carries the author's id and the comment post's id. CanBlock takes the
            // value of CanReport.
            await NavigationService.Instance.Navigate<ReportActionSheetViewModel, ReportActionSheetViewModel.Navigation>(
                new ReportActionSheetViewModel.Navigation(AbusiveContentType.Comment)
                {
                    UserId = Comment.CommentPost.AuthorId,
                    CommentId = Comment.CommentPost.Id,
                    CanBlock = CanReport,
                });
        }

        public class Navigation
        {
            public CommentViewModel Comment { get; set; }

            public static Navigation Create(CommentViewModel comment)
            {
                return new Navigation { Comment = comment };
            }
        }
    }
}
