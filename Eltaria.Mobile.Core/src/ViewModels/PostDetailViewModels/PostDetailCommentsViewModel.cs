using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// The comments page of the post detail pager: the post's comments as the comments screen
    /// loads, pages, posts and edits them, with no post detail screen above it (the pager holds
    /// both). The comment typed is read from NewComment when it is posted; a long-pressed comment
    /// selected in the bottom bar opens its actions.
    /// </summary>
    public class PostDetailCommentsViewModel : PostDetailV2CommentsViewModel
    {
        public PostDetailCommentsViewModel()
        {
            BottomBarViewModel = new CommentsBottomBarViewModel(this);
        }

        /// <summary>
        /// Raised when the mentions of the comment being typed are dropped.
        /// </summary>
        public event EventHandler MentionsCleaned;

        public CommentsBottomBarViewModel BottomBarViewModel { get; }

        /// <summary>
        /// Sending the post in a chat needs the chat enabled for the company, and a post type other
        /// than CurationStart.
        /// </summary>
        public bool ShouldDisplaySendToChatButton =>
            EltariaApp.Instance.CurrentCompanyParameters is { IsChatEnabled: true }
            && ThePost?.PostSocType is not null and not PostSocTypeSdo.CurationStart;

        /// <summary>
        /// Posts the comment held in NewComment.
        /// </summary>
        public new IMvxAsyncCommand PostCommentCommand => new MvxAsyncCommand(() => base.PostCommentCommand.ExecuteAsync(NewComment));

        /// <summary>
        /// The comment chosen by a long press; choosing one opens its actions (copy, edit, delete,
        /// report).
        /// </summary>
        public class CommentsBottomBarViewModel : MvxNotifyPropertyChanged
        {
            private readonly PostDetailCommentsViewModel _parent;
            private CommentViewModel _selectedComment;

            public CommentsBottomBarViewModel(PostDetailCommentsViewModel parent)
            {
                _parent = parent;
            }

            public CommentViewModel SelectedComment
            {
                get => _selectedComment;
                set
                {
                    SetProperty(ref _selectedComment, value);
                    if (value != null)
                    {
                        _parent.ShowCommentActionCommand.Execute(value);
                    }
                }
            }
        }

        public new class PostNavigation : PostDetailV2CommentsViewModel.PostNavigation
        {
            public static PostNavigation Create(EltariaPostSdo post, Guid? channelId, BookmarkViewModel bookmarkInfos)
            {
                return new PostNavigation
                {
                    Post = post,
                    ChannelId = channelId,
                    BookmarkInfos = bookmarkInfos
                };
            }
        }
    }
}
