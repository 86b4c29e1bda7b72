/*
 * Assembles an EltariaActionBar through chained calls that all write into one pending bar held in
 * _actionBar. Public setters copy a bool, true by default, into one flag; the like and comment
 * setters also store a count. ForGenericPostDetail instead derives twelve post-related flags from
 * a GenericPostDetailViewModel through private overloads that share the setters' names. Calls
 * apply in the order made, so a later call to the same flag wins, and HideAll discards everything
 * before it. Build returns the pending bar and clears the field, so one builder instance can
 * produce a series of independent bars.
 */
using MvvmCross.ViewModels;
using Android.Graphics.Drawables;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    /// <summary>
    /// Fluent builder for the post screen's action bar. Every setter creates the bar lazily, so
    /// setters can be called in any order; Build hands the bar over and resets, so the next chain
    /// starts from an all-false bar.
    /// </summary>
    public class EltariaActionBarBuilder
    {

        /// <summary>
        /// Null between builds; the first setter after Build or construction allocates a fresh bar
        /// with every flag false and both counts zero.
        /// </summary>
        private EltariaActionBar _actionBar = null;

        /// <summary>
        /// Every public setter has this shape: allocate the pending bar if Build or construction
        /// left it null, write one flag, then return this for chaining. Passing false clears a flag
        /// that an earlier call in the same chain set.
        /// </summary>
        public EltariaActionBarBuilder ShowEditMyEltariaButton(bool value = true)
        {
            // Without this check, the first setter after Build would dereference null, because
            // Build always leaves the field null.
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowEditMyEltariaButton = value;
            return this;
        }

        /// <summary>
        /// ForGenericPostDetail does not derive this flag, as with the edit flag; only explicit
        /// calls set it.
        /// </summary>
        public EltariaActionBarBuilder ShowAcceptMyEltariaButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowAcceptMyEltariaButton = value;
            return this;
        }

        public EltariaActionBarBuilder ShowSearchButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowSearchButton = value;
            return this;
        }

        public EltariaActionBarBuilder ShowFacetsButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowFacetsButton = value;
            return this;
        }

        /// <summary>
        /// The bool overload is public. The view-model overload below is private and is reached
        /// only from ForGenericPostDetail; overload resolution picks between them by argument type.
        /// </summary>
        public EltariaActionBarBuilder ShowShareDeleteButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowShareDeleteButton = value;
            return this;
        }

        /// <summary>
        /// Delete and archive are mutually exclusive here: when the view model allows both, neither
        /// button is shown.
        /// </summary>
        private EltariaActionBarBuilder ShowShareDeleteButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // Example: delete allowed and archive allowed gives false here and also false in
            // ShowArchiveButton. Delete allowed and archive not allowed gives true here.
            _actionBar.ShowShareDeleteButton = viewModel.ShouldShowDeleteButton && !viewModel.ShouldShowArchiveButton;
            return this;
        }

        public EltariaActionBarBuilder ShowUserProfileSaveButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowUserProfileSaveButton = value;
            return this;
        }

        public EltariaActionBarBuilder ShowUgcSend(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowUgcSend = value;
            return this;
        }

        /// <summary>
        /// Reads viewModel.ThePost.State with no null check, so a null view model or post throws
        /// here.
        /// </summary>
        private EltariaActionBarBuilder ShowUgcSend(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // Send shows only for a post whose state is set and equals AWAITING_ELTARIA_CREATION;
            // a post with no state never gets it.
            _actionBar.ShowUgcSend = viewModel.ThePost.State.HasValue && viewModel.ThePost.State.Value == PostSocStateSdo.AWAITING_ELTARIA_CREATION;
            return this;
        }

        public EltariaActionBarBuilder ShowRefreshButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowRefreshButton = value;
            return this;
        }

        public EltariaActionBarBuilder ShowSendInviteButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowSendInviteButton = value;
            return this;
        }

        public EltariaActionBarBuilder ShowMembersFiltersButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowMembersFiltersButton = value;
            return this;
        }

        /// <summary>
        /// Replaces any bar in progress, dropping all flags and counts set so far in this chain.
        /// </summary>
        public EltariaActionBarBuilder HideAll()
        {
            // Allocates unconditionally, unlike the setters. Example:
            // ShowSearchButton().HideAll().ShowRefreshButton().Build() returns a bar with only
            // ShowRefreshButton true.
            _actionBar = new EltariaActionBar();
            return this;
        }

        public EltariaActionBarBuilder ShowUgcNext(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowUgcNext = value;
            return this;
        }

        public EltariaActionBarBuilder ShowEnableSelection(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowEnableSelection = value;
            return this;
        }

        public EltariaActionBarBuilder ShowFilesButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowFilesButton = value;
            return this;
        }

        /// <summary>
        /// Reached only from ForGenericPostDetail. The result depends solely on
        /// ShouldShowAttachedFilesButton, with no post-state check, unlike the like, comment and
        /// share rules; a null view model throws.
        /// </summary>
        private EltariaActionBarBuilder ShowFilesButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowFilesButton = viewModel.ShouldShowAttachedFilesButton;
            return this;
        }

        /// <summary>
        /// The count is stored even when value is false, so a hidden button still carries the
        /// number.
        /// </summary>
        public EltariaActionBarBuilder ShowLikeButton(int likeNumber, bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // Flag and count are written as a pair, so a second call in the chain replaces both.
            _actionBar.ShowLikeButton = value;
            _actionBar.LikeNumber = likeNumber;
            return this;
        }

        /// <summary>
        /// Like and like-on are complementary on PostIsLiked, so at most one shows. A missing state
        /// counts as accepted through "?? true". With a null view model or post both flag and count
        /// stay as they were.
        /// </summary>
        private EltariaActionBarBuilder ShowLikeButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            if (viewModel != null && viewModel.ThePost != null)
            {
                // Example: CanHaveLikes true, PostIsLiked false and State null. The ?. yields null
                // and ?? turns it into true, so the like button shows. The same post with
                // PostIsLiked true shows like-on instead.
                _actionBar.ShowLikeButton = viewModel.ThePost.CanHaveLikes && !viewModel.PostIsLiked && (
                                                viewModel.ThePost.State?.IsAcceptedState() ?? true);
                // The count is copied from the post whatever the flag came out as.
                _actionBar.LikeNumber = viewModel.ThePost.LikeNumber;
            }
            return this;
        }

        /// <summary>
        /// Mirrors ShowLikeButton(int, bool): the count is stored even when value is false.
        /// </summary>
        public EltariaActionBarBuilder ShowCommentButton(int commentNumber, bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowCommentButton = value;
            _actionBar.CommentNumber = commentNumber;
            return this;
        }

        /// <summary>
        /// Unlike the like and share variants, this one has no null check, so a null view model or
        /// post throws here.
        /// </summary>
        private EltariaActionBarBuilder ShowCommentButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // Unlike the like rule, nothing about whether the user has already commented is
            // checked. A post that can have comments and is accepted, or has no state, shows the
            // button.
            _actionBar.ShowCommentButton = viewModel.ThePost.CanHaveComments && (
                                                viewModel.ThePost.State?.IsAcceptedState() ?? true);
            _actionBar.CommentNumber = viewModel.ThePost.CommentNumber;
            return this;
        }

        public EltariaActionBarBuilder ShowShareButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowShareButton = value;
            return this;
        }

        /// <summary>
        /// Reached only from ForGenericPostDetail. A null view model or post leaves ShowShareButton
        /// at its previous value instead of throwing.
        /// </summary>
        private EltariaActionBarBuilder ShowShareButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // Share and share-on split on PostHasSocialActions, so at most one of the two shows
            // for a shareable, accepted post.
            if (viewModel != null && viewModel.ThePost != null)
            {
                // Example: IsShareable true and PostHasSocialActions true gives false here and
                // true for share-on. With PostHasSocialActions false, the two results swap.
                _actionBar.ShowShareButton = viewModel.ThePost.IsShareable && !viewModel.PostHasSocialActions && (
                    viewModel.ThePost.State?.IsAcceptedState() ?? true);
            }
            return this;
        }

        /// <summary>
        /// Public setters enforce no pairing, so an explicit chain can set both ShowLikeButton and
        /// ShowLikeOnButton to true. The exclusivity holds only for flags derived from a view
        /// model.
        /// </summary>
        public EltariaActionBarBuilder ShowLikeOnButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowLikeOnButton = value;
            return this;
        }

        private EltariaActionBarBuilder ShowLikeOnButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // Unlike ShowLikeButton(viewModel), this reads ThePost with no null check.
            _actionBar.ShowLikeOnButton = viewModel.ThePost.CanHaveLikes && viewModel.PostIsLiked && (
                                               viewModel.ThePost.State?.IsAcceptedState() ?? true);
            return this;
        }

        /// <summary>
        /// Has no view-model overload, so ForGenericPostDetail leaves this flag as the chain set
        /// it.
        /// </summary>
        public EltariaActionBarBuilder ShowCommentOnButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowCommentOnButton = value;
            return this;
        }

        public EltariaActionBarBuilder ShowShareOnButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowShareOnButton = value;
            return this;
        }

        private EltariaActionBarBuilder ShowShareOnButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // Uses the same shareable and accepted test as ShowShareButton(viewModel), with the
            // PostHasSocialActions condition inverted, but without its null check.
            _actionBar.ShowShareOnButton = viewModel.ThePost.IsShareable && viewModel.PostHasSocialActions && (
                                                viewModel.ThePost.State?.IsAcceptedState() ?? true);
            return this;
        }

        public EltariaActionBarBuilder ShowSortButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowSortButton = value;
            return this;
        }

        /// <summary>
        /// Chained after ForGenericPostDetail, ShowBookmarkOffButton(false) hides this button
        /// whatever BookmarkInfos says.
        /// </summary>
        public EltariaActionBarBuilder ShowBookmarkOffButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowBookmarkOffButton = value;
            return this;
        }


        /// <summary>
        /// Bookmark off and on split on IsBookmarked and both need CanBeBookmarked, so at most one
        /// shows; BookmarkInfos must not be null.
        /// </summary>
        private EltariaActionBarBuilder ShowBookmarkOffButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // Example: CanBeBookmarked true and IsBookmarked true gives off false here and on true
            // below. CanBeBookmarked false hides both.
            _actionBar.ShowBookmarkOffButton = viewModel.BookmarkInfos.CanBeBookmarked && !viewModel.BookmarkInfos.IsBookmarked;
            return this;
        }

        public EltariaActionBarBuilder ShowBookmarkOnButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowBookmarkOnButton = value;
            return this;
        }

        /// <summary>
        /// Needs a non-null BookmarkInfos, just as the off variant does. Both read the same two
        /// properties, with IsBookmarked inverted.
        /// </summary>
        private EltariaActionBarBuilder ShowBookmarkOnButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowBookmarkOnButton = viewModel.BookmarkInfos.CanBeBookmarked && viewModel.BookmarkInfos.IsBookmarked;
            return this;
        }

        public EltariaActionBarBuilder ShowInfoButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowInfoButton = value;
            return this;
        }

        public EltariaActionBarBuilder ShowChatInfoButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowChatInfoButton = value;
            return this;
        }

        /// <summary>
        /// The label setters (next, create group, comment chat to, change, delete) have only bool
        /// overloads, and ForGenericPostDetail never touches them.
        /// </summary>
        public EltariaActionBarBuilder ShowNextLabel(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowNextLabel = value;
            return this;
        }

        public EltariaActionBarBuilder ShowCreateGroupLabel(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowCreateGroupLabel = value;
            return this;
        }

        public EltariaActionBarBuilder ShowCommentChatToLabel(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowCommentChatToLabel = value;
            return this;
        }

        /// <summary>
        /// Public counterpart of ShowSendToChatButton(viewModel). A call after ForGenericPostDetail
        /// overrides the view model's ShouldDisplaySendToChatButton.
        /// </summary>
        public EltariaActionBarBuilder ShowSendToChatButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowSendToChatButton = value;
            return this;
        }

        private EltariaActionBarBuilder ShowSendToChatButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // First step of ForGenericPostDetail. A null view model throws here, after the bar has
            // been allocated and before any post flag changes.
            _actionBar.ShowSendToChatButton = viewModel.ShouldDisplaySendToChatButton;
            return this;
        }

        public EltariaActionBarBuilder ShowArchiveButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowArchiveButton = value;
            return this;
        }

        /// <summary>
        /// Mirror of the delete rule: archive shows only when delete is not also allowed.
        /// </summary>
        private EltariaActionBarBuilder ShowArchiveButton(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // Example: archive allowed and delete not allowed gives true. Both allowed gives
            // false, matching the false from ShowShareDeleteButton(viewModel).
            _actionBar.ShowArchiveButton = viewModel.ShouldShowArchiveButton && !viewModel.ShouldShowDeleteButton;
            return this;
        }

        public EltariaActionBarBuilder ShowChangeLabel(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowChangeLabel = value;
            return this;
        }

        public EltariaActionBarBuilder ShowDeleteLabel(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowDeleteLabel = value;
            return this;
        }

        public EltariaActionBarBuilder ShowCloseButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowCloseButton = value;
            return this;
        }

        /// <summary>
        /// Chat, kudo, calendar and download, like close, are set only by explicit bool calls.
        /// </summary>
        public EltariaActionBarBuilder ShowChatButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowChatButton = value;
            return this;
        }

        public EltariaActionBarBuilder ShowKudoButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowKudoButton = value;
            return this;
        }

        public EltariaActionBarBuilder ShowCalendarButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowCalendarButton = value;
            return this;
        }

        /// <summary>
        /// Last of the public setters. Like the others, it allocates on demand and returns this, so
        /// it can end a chain just before Build.
        /// </summary>
        public EltariaActionBarBuilder ShowDownloadButton(bool value = true)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            _actionBar.ShowDownloadButton = value;
            return this;
        }

        /// <summary>
        /// Sets only the post-related flags; any other flags set earlier in the chain are kept.
        /// Each call overwrites its own flag, so this order does not change the result.
        /// </summary>
        public EltariaActionBarBuilder ForGenericPostDetail(GenericPostDetailViewModel viewModel)
        {
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }
            // A call that throws partway leaves the flags written by earlier calls on the pending
            // bar, and the next Build returns that bar as it stands.
            ShowSendToChatButton(viewModel);
            ShowFilesButton(viewModel);
            ShowShareButton(viewModel);
            ShowLikeButton(viewModel);
            ShowCommentButton(viewModel);
            ShowShareDeleteButton(viewModel);
            ShowArchiveButton(viewModel);
            ShowLikeOnButton(viewModel);
            ShowShareOnButton(viewModel);
            ShowBookmarkOffButton(viewModel);
            ShowBookmarkOnButton(viewModel);
            ShowUgcSend(viewModel);
            // Setters chained after this call override derived values. For example,
            // ForGenericPostDetail(vm).ShowShareButton(false) hides share whatever the post
            // allows.
            return this;
        }

        /// <summary>
        /// Always returns a bar, even if no setter was called, and detaches it so later setters
        /// cannot change a bar already handed out.
        /// </summary>
        public EltariaActionBar Build()
        {
            // Reached when no setter ran since the last Build; the result then has every flag
            // false and both counts zero.
            if (_actionBar == null)
            {
                _actionBar = new EltariaActionBar();
            }

            // Example: ShowSearchButton().Build(), then a bare Build() on the same builder,
            // returns a second bar with every flag false.
            var result = _actionBar;
            _actionBar = null;
            return result;
        }
    }
}
