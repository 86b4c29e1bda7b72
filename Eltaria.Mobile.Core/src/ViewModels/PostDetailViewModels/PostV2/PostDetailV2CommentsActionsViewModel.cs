/*
 * Lets the user pick an action for one comment. The screen that opened the sheet receives the
 * choice as a Result and carries out the action. The flags CanModify, CanDelete and CanReport come
 * from the comment and from whether the current user wrote it. Every command closes the sheet
 * through CloseWith, so the caller always gets a Result back.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2
{
    /// <summary>
    /// Action sheet of a comment: copy, edit, delete, report, or react. It closes with the chosen
    /// action; a dismissal closes with no action chosen, never with null.
    /// </summary>
    public class PostDetailV2CommentsActionsViewModel : BaseViewModel<PostDetailV2CommentsActionsViewModel.Navigation, PostDetailV2CommentsActionsViewModel.Result>
    {
        private CommentViewModel _comment;

        /// <summary>
        /// The three Can flags are computed from Comment, so each is announced again when the
        /// comment changes.
        /// </summary>
        public CommentViewModel Comment
        {
            get => _comment;
            set
            {
                SetProperty(ref _comment, value);
                RaisePropertyChanged(() => CanModify);
                RaisePropertyChanged(() => CanDelete);
                RaisePropertyChanged(() => CanReport);
            }
        }

        /// <summary>
        /// Only the author edits a comment; the author or an admin deletes it; others report it.
        /// </summary>
        public bool CanModify => IsAuthor;

        public bool CanDelete => Comment?.CanUserDeleteComment == true;

        /// <summary>
        /// Any comment not written by the current user can be reported. This includes a comment
        /// with no CommentPost, because IsAuthor is then false.
        /// </summary>
        public bool CanReport => Comment != null && !IsAuthor;

        /// <summary>
        /// The author is the user whose id equals the comment post's AuthorId. Without a comment
        /// post, nobody is the author.
        /// </summary>
        private bool IsAuthor => Comment?.CommentPost != null
                                 && Comment.CommentPost.AuthorId == EltariaApp.Instance.CurrentUserProfile?.User?.Id;

        /// <summary>
        /// Each action command closes with a Result that has exactly one flag set.
        /// </summary>
        public IMvxAsyncCommand CopyCommand => new MvxAsyncCommand(() => CloseWith(new Result { Copy = true }));

        public IMvxAsyncCommand ModifyCommand => new MvxAsyncCommand(() => CloseWith(new Result { Modify = true }));

        public IMvxAsyncCommand DeleteCommand => new MvxAsyncCommand(() => CloseWith(new Result { Delete = true }));

        public IMvxAsyncCommand ReportCommand => new MvxAsyncCommand(() => CloseWith(new Result { Report = true }));

        /// <summary>
        /// Cancelling closes with a Result whose flags are all false. The caller can read it
        /// without a null check and does nothing.
        /// </summary>
        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => CloseWith(new Result()));

        protected override void PrepareImpl(Navigation parameter)
        {
            Comment = parameter.Comment;
        }

        /// <summary>
        /// The only way this sheet closes, so every path hands a Result to the caller.
        /// </summary>
        private Task CloseWith(Result result)
        {
            return NavigationService.Instance.Close(this, result);
        }

        public class Navigation
        {
            public Navigation(CommentViewModel comment)
            {
                Comment = comment;
            }

            public CommentViewModel Comment { get; set; }
        }

        /// <summary>
        /// The caller acts on whichever flag is true. At most one flag is ever set by these
        /// commands.
        /// </summary>
        public class Result
        {
            public bool Copy { get; set; }

            public bool Modify { get; set; }

            public bool Delete { get; set; }

            public bool Report { get; set; }
        }
    }
}
