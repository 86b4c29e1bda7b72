/*
 * Drives the post detail screen: the navigation payload names a post, and the screen shows its
 * header, media, content blocks, tags, last comment, recommendations, podcast controls and
 * attachments. Prepare stores the payload and starts a back stack of post ids. Initialize runs
 * InitializeLogic, which fills header and media from the list model first, then requests the
 * detail, recommendations, same-author posts and internal content together and fills the remaining
 * bindable properties from the replies. Commands act on ThePostMoblock, and a mandatory post
 * blocks comments, channel and chat-share navigation until its read receipt is done. Messenger
 * subscriptions, registered in the constructor and removed in ViewDestroy, keep the last comment,
 * bookmark, share and podcast state in step, while Close walks back through the post id stack
 * before it really closes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Api.Files;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Mandatory;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Translation;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Controls;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.CrossPlugins.WebBrowser;
using Eltaria.Mobile.Core.CrossPlugins.XDownload;
using Eltaria.Mobile.Core.CrossPlugins.XImages;
using Eltaria.Mobile.Core.CrossPlugins.XInteractionTip;
using Eltaria.Mobile.Core.CrossPlugins.XTabBar;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Audio;
using Eltaria.Mobile.Core.Messenging.Translation;
using Eltaria.Mobile.Core.Messenging.Comments;
using Eltaria.Mobile.Core.Messenging.Home;
using Eltaria.Mobile.Core.Messenging.Profile;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.MessageBus.Messages.Bookmark;
using Eltaria.Mobile.Core.MessageBus.Messages.Home;
using Eltaria.Mobile.Core.MessageBus.Messages.Posts;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Audio;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.InteractionTip;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.MyContents;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Ugc.SocialActions;
using Eltaria.Mobile.Core.Services.Ugc.WebActions;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.Services.Translation;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Categories;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Tracking;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.ChannelDetail;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Edit;
using Eltaria.Mobile.Core.ViewModels.Edit.Results;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Profile;
using Eltaria.Mobile.Core.ViewModels.ReportContent;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Tags;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Social;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.PostServices;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Mandatory;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.Platforms;
using Eltaria.DataObject.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.Mandatory;
using Eltaria.DataObject.WebAPI.SocialActions;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.Detail;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.Embed;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Tag;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.Abuse;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.ClientConfig;
using Eltaria.DataObject.FileRendering;
using Eltaria.DataObject.WebAPI.ApiResponses.Post;
using Eltaria.DataObject.Channel.Common;
using Eltaria.DataObject.ChannelContent;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Services.Platforms.XCommon;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2
{
    /// <summary>
    /// The base class gets PostNavigation as the parameter and MyContentPostResult as the result
    /// type, so callers can read what happened, for example a removal, an archive or a cleared
    /// must-read flag. Through IRaiseBookmarkChangedViewModel a bookmark holder can ask this view
    /// model to re-raise BookmarkInfos.
    /// </summary>
    public class PostDetailV2ViewModel : PostDetailBase<PostDetailV2ViewModel.PostNavigation, MyContentPostResult>, IRaiseBookmarkChangedViewModel
    {
        #region backing fields

        bool _isLoadingAudio;
        /// <summary>
        /// Set when a global player update arrives, after the podcast state has been set from a
        /// real player event.
        /// </summary>
        bool _shouldCheckPlayerState;
        /// <summary>
        /// Ids of the posts shown in this one screen, in visiting order. The last id is the current
        /// post, and Close pops it to go back to the one before.
        /// </summary>
        List<Guid> _detailBackStack;
        List<PostDetailBlockViewModel> _blocks;
        /// <summary>
        /// Built from the detail's last comment, replaced by comment messages and set to null when
        /// an update message carries no comment.
        /// </summary>
        CommentViewModel _lastComment;
        bool _hasTags;
        private List<TagElementViewModel> _tags;
        bool _isEdito;
        bool _shouldUpdateDetailImage;
        bool _shouldShowReportContentButton;
        private bool _shouldDisplayLastComment;
        private bool _shouldUnDisplayLastComment;
        private bool _shouldShowSeeOriginalButton;
        private string _readingTime;
        private bool _isRead;
        private bool _shouldShowTranslateButton;
        private bool _shouldShowTranslateImage;
        /// <summary>
        /// Recommended posts from PostService, and below them the same-author posts, which are
        /// loaded only for Comment-type posts.
        /// </summary>
        private List<GridPostViewModel> _recommandationsPosts;
        private List<SameAuthorPostViewModel> _userRecommandedPosts;
        private bool _shouldShowRecommandations;
        private bool _shouldShowUserRecommandations;
        private string _userRecommandedPostsLabel;
        private bool _isTranslationLoading;
        BookmarkViewModel _bookmarkInfos;
        /// <summary>
        /// While this is false, Close may pop DetailBackStack and stay open. Once it is true, Close
        /// ends the screen.
        /// </summary>
        private bool _shouldCloseViewModel;
        private bool _shouldShowArchiveButton;
        private bool _shouldShowMandatoryButton;
        /// <summary>
        /// Copied from the detail in InitializeLogic. When it is true, ReadReceiptCommand refuses
        /// to run until IsDeepRead has been set.
        /// </summary>
        private bool _mustDeepRead;
        private bool _isDeepRead;
        private string _txtReadReceiptButtonLabel;
        bool _shouldShowDeleteButton;
        private SocialNetworkNameSdo _socialNetwork;
        bool _shouldDisplayMediaCount;
        string _postExtract;
        bool _extractLoading;
        private bool _shouldDisplayOfficialIcon;
        private bool _shouldDisplayCampaign;
        string _postNetworkName;
        string _originalLinkHtml;
        private string _date;
        bool _shouldShowExternalLink;
        private string _linkDomain;
        bool _shouldDisplayRetweet;
        private bool _hasEverythingLoaded;
        bool _shouldDisplayMultiPhotos;
        string _imageUrl;
        int _imageWidth;
        int _imageHeight;
        List<AudioFileViewModel> _audioFiles;
        /// <summary>
        /// Set by UpdateLastCommentMessage, then checked and cleared by OnCommentDone, so that the
        /// comment message that follows a last-comment update does not overwrite LastComment.
        /// </summary>
        bool _lastCommentWasRemoved;
        /// <summary>
        /// Set by InitializeMedias when the post has exactly one native video to play on its own,
        /// and reset at the start of each InitializeLogic run.
        /// </summary>
        bool _isNativeVideoAutoplay;
        string _autoPlayVideoUrll;
        ObservableCollection<MediaFileViewModel> _attachedFiles;
        private bool _hasDocuments;
        /// <summary>
        /// Podcast button state. CheckCurrentPostAudioPodcastState keeps it matched to the global
        /// player, and DoPlayAudio picks its action from it.
        /// </summary>
        private PodcastStateEnum _podcastState;
        private string _podcastStateString;
        /// <summary>
        /// Each token is filled by reference in RegisterMessages and passed back by reference to
        /// Unsubscribe in UnregisterMessages.
        /// </summary>
        private MvxSubscriptionToken _commentToken;
        private MvxSubscriptionToken _shareDoneSubscriptionToken;
        private MvxSubscriptionToken _shareLoadingSubscriptionToken;
        private MvxSubscriptionToken _commentDoneSubscriptionToken;
        private MvxSubscriptionToken _bookmarkSubscriptionToken;
        private MvxSubscriptionToken _likeDoneSubscriptionToken;
        private MvxSubscriptionToken _updateCommentReactionDoneToken;
        private MvxSubscriptionToken _globalPlayerStateUpdatedMessage;

        #endregion

        #region IRaiseBookmarkChangedViewModel
        
        /// <summary>
        /// The isBookmarked argument is not used. The method only raises a change notification so
        /// bindings read BookmarkInfos again.
        /// </summary>
        public void RaiseBookmarkChanged(bool isBookmarked)
        {
            base.RaisePropertyChanged(() => BookmarkInfos);
        }

        #endregion

        /// <summary>
        /// Navigation payload for this screen. CategoryId, PublishInfos and ChannelId have private
        /// setters, so only Create sets them. DoChangeDetail and Close replace PostMoblock in
        /// place, and ViewAppeared clears ShowCommentsOnStart once it has been used.
        /// </summary>
        public class PostNavigation
        {
            public PostMoblockViewModel PostMoblock { get; set; }
            public BookmarkViewModel BookmarkInfos { get; set; }

            public Guid CategoryId { get; private set; }

            public PublicationInfos PublishInfos { get; private set; }

            public Guid ChannelId { get; private set; }
            public bool ShowGalleryOnStart { get; set; }
            public bool ShowCommentsOnStart { get; set; }
            public bool FromMyContents { get; set; }
            public bool IsMandatory { get; set; }

            /// <summary>
            /// Every argument except the moblock is optional. The Guids default to Guid.Empty and
            /// the flags to false.
            /// </summary>
            public static PostNavigation Create(
                PostMoblockViewModel postMobloclk, 
                Guid categoryId = default, 
                PublicationInfos publishInfos = null, 
                Guid channelId = default, 
                bool showGalleryOnStart = false,
                BookmarkViewModel bookmarkInfos = null,
                bool fromMyContents = false,
                bool showCommentsOnStart = false,
                bool isMandatory = false)
            {
                return new PostNavigation
                {
                    PostMoblock = postMobloclk,
                    CategoryId = categoryId,
                    PublishInfos = publishInfos,
                    ChannelId = channelId,
                    ShowGalleryOnStart = showGalleryOnStart,
                    BookmarkInfos = bookmarkInfos,
                    ShowCommentsOnStart = showCommentsOnStart,
                    FromMyContents  = fromMyContents,
                    IsMandatory = isMandatory
                };
            }
        }

        #region Override Methods

        /// <summary>
        /// Runs each time the view appears. It hides the bottom navigation and, on request, opens
        /// the comments screen once. The flag is then cleared so coming back from the comments does
        /// not open them again. The flag is also cleared when the mandatory gate in
        /// DoNavigateToCommentsCommand stops the navigation.
        /// </summary>
        public override async void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false);

            if (Navigation.ShowCommentsOnStart)
            {
                await NavigateToCommentsCommand.ExecuteAsync();
                Navigation.ShowCommentsOnStart = false;
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The base teardown runs before the message subscriptions are released.
            base.ViewDestroy(viewFinishing);

            DoViewDestroy();
        }

        /// <summary>
        /// Runs before Initialize and sets the Navigation that InitializeLogic reads. It reads
        /// parameter.PostMoblock.Post.Id directly, so the payload must carry a moblock with a post.
        /// </summary>
        protected override void PrepareImpl(PostNavigation parameter)
        {
            Navigation = parameter;
            // The back stack starts with the opened post. Close treats a single entry as the
            // bottom and closes the screen.
            DetailBackStack = new List<Guid> {parameter.PostMoblock.Post.Id}; 
        }
        
        public override Task Initialize()
        {
            // ChangeDetailCommand and Close rerun the same loading routine each time they switch
            // posts.
            return InitializeLogic();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read of these command properties creates a new MvxAsyncCommand around its handler,
        /// so a binding holds whichever instance it read.
        /// </summary>
        public IMvxAsyncCommand<Guid> ChangeDetailCommand => new MvxAsyncCommand<Guid>(DoChangeDetail);

        public IMvxAsyncCommand<CategoryLightSdo> NavigateToCategoryCommand => new MvxAsyncCommand<CategoryLightSdo>(DoNavigateToCategoryCommand);

        public IMvxAsyncCommand<ChannelSdo> NavigateToChannelCommand => new MvxAsyncCommand<ChannelSdo>(DoNavigateToChannelCommand);
        public IMvxAsyncCommand NavigateToCommentsCommand => new MvxAsyncCommand(DoNavigateToCommentsCommand);
        public IMvxAsyncCommand ShowShareLinkCommand => new MvxAsyncCommand(DoShowShareLink);
        public IMvxAsyncCommand ShowShareChooserCommand => new MvxAsyncCommand(DoShowShareChooser);
        public IMvxAsyncCommand ShowPostLinkCommand => new MvxAsyncCommand(DoShowPostLinkCommand);

        public IMvxAsyncCommand ReadReceiptCommand => new MvxAsyncCommand(DoReadReceiptCommand);

        public IMvxAsyncCommand SeeOriginalPostCommand => new MvxAsyncCommand(DoSeeOriginalPost);

        public IMvxAsyncCommand TranslatePostCommand => new MvxAsyncCommand(DoTranslatePost);
        
        public IMvxAsyncCommand<MentionBoxUser> SelectMentionCommand => new MvxAsyncCommand<MentionBoxUser>(DoSelectMention);

        public IMvxAsyncCommand GoToShareLinkCommand => new MvxAsyncCommand(DoGoToShareLink);
        public IMvxAsyncCommand ShowShareCommand => new MvxAsyncCommand(DoShowShare);

        public IMvxAsyncCommand ReportContentCommand => new MvxAsyncCommand(DoReportContent);

        public IMvxAsyncCommand DeletePostCommand => new MvxAsyncCommand(DoDeletePost);

        public IMvxAsyncCommand EditPostCommand => new MvxAsyncCommand(DoEditPost);

        public IMvxAsyncCommand PlayAudioCommand => new MvxAsyncCommand(DoPlayAudio);
        
        public IMvxAsyncCommand AddToPlaylistCommand => new MvxAsyncCommand(DoAddToPlaylist);
        public IMvxAsyncCommand ArchivePostCommand => new MvxAsyncCommand(DoArchivePost);
        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowUserDetail);
        public IMvxAsyncCommand VideoPlayerReadReceiptCommand => new MvxAsyncCommand(DoVideoPlayerReadReceipt);
        

        #endregion

        /// <summary>
        /// Switches the screen to another post without navigating. The post is fetched first, so a
        /// failing fetch leaves the stack as it was. The id is then moved to the end of the stack,
        /// so each id appears at most once. Example: with the stack [A, B, C], changing to B
        /// removes B to give [A, C] and then appends it to give [A, C, B]. A later Close pops B and
        /// reloads C.
        /// </summary>
        private async Task DoChangeDetail(Guid postId)
        {
            if (DetailBackStack == null)
            {
                DetailBackStack = new List<Guid>();
            }

            var theNewPost =  await PostService.Instance.GetByIdAsync(postId, CancellationToken, false);
            
            if (DetailBackStack.Any(i => i == postId))
            {
                DetailBackStack.Remove(postId);
            }
            DetailBackStack.Add(postId);

            // The new moblock has no channel id. The base view model is rebuilt from the fetched
            // post, and then the whole screen is loaded again.
            Navigation.PostMoblock = new PostMoblockViewModel(theNewPost, null, typeof(PostDetailV2ViewModel));
            await InitializeLogic();
        }

        private async Task DoNavigateToCategoryCommand(CategoryLightSdo category)
        {
            // This screen is closed before search opens, so going back from the search does not
            // return to this post.
            await NavigationService.Instance.Close(this);
            await NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(new SearchViewModel.Navigation{CategoryName = category.Name, CategoryId = category.Id});
        }

        private async Task DoNavigateToChannelCommand(ChannelSdo channel)
        {
            // A mandatory post whose read receipt is not done yet blocks leaving through a channel
            // tag.
            if (Navigation.IsMandatory && !ThePostMoblock.Post.IsReadReceiptDone)
            {
                return;
            }

            await NavigationService.Instance.Close(this);
            // The screen does not navigate to the channel itself. It publishes a channel
            // activation event with the channel id for another part of the app to handle.
            EltariaMvxMessenger.Instance.Publish(
              new MvxChangeChannelActivationEvent(this, channel.Id));
        }

        private Task DoNavigateToCommentsCommand()
        {
            // The same mandatory gate keeps the comments closed until the read receipt is done.
            if (Navigation.IsMandatory && !ThePostMoblock.Post.IsReadReceiptDone)
            {
                return Task.CompletedTask;
            }

            // The comments screen gets this view model, the current post and the navigation
            // channel id.
            return NavigationService.Instance.Navigate<PostDetailV2CommentsViewModel, PostDetailV2CommentsViewModel.PostNavigation>(
                PostDetailV2CommentsViewModel.PostNavigation.Create(this, ThePostMoblock.Post, Navigation.ChannelId));
        }
        private Task DoShowShareLink()
        {
            // There are two gates: an unread mandatory post, and chat being turned off in the
            // company parameters. Either one makes the command do nothing.
            if (Navigation.IsMandatory && !ThePostMoblock.Post.IsReadReceiptDone)
            {
                return Task.CompletedTask;
            }

            if (!EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled)
            {
                return Task.CompletedTask;
            }

            return NavigationService.Instance.Navigate<ChatShareLinkViewModel, ChatShareLinkViewModel.Navigation>(
                new ChatShareLinkViewModel.Navigation(ThePostMoblock.Post));
        }

        private Task DoShowShareChooser()
        {
            // Takes the post and channel from SocialActionButtonsViewModel, which InitializeHeader
            // creates, so this needs loading to have started.
            return NavigationService.Instance.Navigate<SocialNetworkChooserViewModel, SocialNetworkChooserViewModel.Navigation>(
                new SocialNetworkChooserViewModel.Navigation(SocialActionButtonsViewModel.PostMoblock.Post, typeof(PostDetailV2ViewModel), SocialActionButtonsViewModel.ChannelId));
        }
        
        private Task DoShowPostLinkCommand()
        {
            // Resetting this lets a later Close still walk DetailBackStack instead of closing
            // outright.
            ShouldCloseViewModel = false;
            string linkToOpen = null;
            var linkOriginal = ThePostMoblock.Post?.GetUrl();
            if (!string.IsNullOrEmpty(linkOriginal))
            {
                try
                {
                    // Only an absolute, well-formed URL is normalised through Uri.AbsoluteUri.
                    // When the check fails, linkToOpen is still null at the ShowWebPage call.
                    if (!string.IsNullOrEmpty(linkOriginal) && Uri.IsWellFormedUriString(linkOriginal, UriKind.Absolute))
                        linkToOpen = new Uri(linkOriginal)?.AbsoluteUri;
                    
                    XService.Instance.WebBrowser.ShowWebPage(linkToOpen);
                }
                catch (Exception e)
                {
                    // Errors from parsing the URL or opening the browser are logged and not
                    // rethrown, so the command still completes.
                    AppLogger.Instance.TrackException(e);
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the read receipt for a mandatory post. The button is hidden and the post marked as
        /// read before the server call, so the UI reacts at once. Both values are then set again
        /// from the reply: the button comes back and the post is marked unread again when the reply
        /// is null or not successful.
        /// </summary>
        private async Task DoReadReceiptCommand()
        {
            if (ThePostMoblock?.Post == null || Navigation?.PostMoblock?.Post == null)
            {
                return;
            }

            // A deep-read post needs IsDeepRead, which VideoPlayerReadReceiptCommand sets. Until
            // then a short warning toast is shown and nothing is sent.
            if (MustDeepRead && !IsDeepRead)
            {
                var messageToast = new MvxMsgToast(this,
                    ToastMessageType.Warning,
                    ToastDestination.Bottom,
                    MvxMsgToast.ToastLength.Short,PostDetail.TxtDeepReadNotCompleted);

                // show the error message
                XService.Instance.ToasterClient.DisplayToast(messageToast);
                return;
            }

            ShouldShowMandatoryButton = false;
            Navigation.PostMoblock.Post.IsReadReceiptDone = true;
            var apiResponse = await MandatoryService.Instance.ReadContent(new ReadReceiptAction { PostId = ThePostMoblock.Post.Id}); 
            ShouldShowMandatoryButton = apiResponse == null || !apiResponse.Success;
            var postDetail = PostService.Instance.GetDetail(ThePostMoblock.Post.Id, false, CancellationToken, true);
            // Both the navigation moblock and ThePostMoblock get the outcome, so
            // ShouldDisplayActionBar and later gate checks read the server result.
            Navigation.PostMoblock.Post.IsReadReceiptDone = apiResponse != null && apiResponse.Success;
            ThePostMoblock.Post.IsReadReceiptDone = apiResponse != null && apiResponse.Success;
            // ShouldDisplayActionBar is computed from IsReadReceiptDone, so it is raised by hand
            // once that flag has changed.
            await base.RaisePropertyChanged(() => ShouldDisplayActionBar);
            // Tells mandatory post lists that this post's read state has changed.
            EltariaMvxMessenger.Instance.Publish(new UpdateMandatoryPostListMessage(this, ThePostMoblock.Post.Id)); 
        }

        /// <summary>
        /// Switches the content back to the original language. IsTranslationLoading and IsLoading
        /// keep a second request from starting while one is running. On success the blocks are
        /// rebuilt and the buttons swap to show Translate. A failed reply only clears the loading
        /// flag and leaves the buttons as they are.
        /// </summary>
        private async Task DoSeeOriginalPost()
        {
            try
            {
                if (IsTranslationLoading || IsLoading)
                {
                    return;
                }
                IsTranslationLoading = true;
                // The reply has the same shape as a translation reply, so both directions share
                // UpdateTranslatedUi.
                TranslatedPostBlocksPcl apiResponse = await TranslationService.Instance.SeeOriginalPostBlocks(CancellationToken, ThePostMoblock.Post.Id);
                if (apiResponse != null && apiResponse.Success)
                {
                    UpdateTranslatedUi(apiResponse);
                    
                    IsTranslationLoading = false;

                    ShouldShowSeeOriginalButton = false;
                    ShouldShowTranslateButton = true;
                }
                
                IsTranslationLoading = false;
            }
            catch (Exception e)
            {
                // An exception is reported through the base handler, and the loading flag is
                // cleared so the buttons work again.
                base.ManageViewModelException(e);
                IsTranslationLoading = false;
            }
        }
        
        /// <summary>
        /// The reverse of DoSeeOriginalPost. It asks for translated blocks, and on success hides
        /// Translate and shows See Original.
        /// </summary>
        private async Task DoTranslatePost()
        {
            try
            {
                if (IsTranslationLoading || IsLoading)
                {
                    return;
                }
                IsTranslationLoading = true;
                TranslatedPostBlocksPcl apiResponse = await TranslationService.Instance.TranslateBlocks(CancellationToken, ThePostMoblock.Post.Id);
                if (apiResponse != null && apiResponse.Success)
                {
                    UpdateTranslatedUi(apiResponse);

                    IsTranslationLoading = false;

                    ShouldShowTranslateButton = false;
                    ShouldShowSeeOriginalButton = true;
                }
                
                IsTranslationLoading = false;
            }
            catch (Exception e)
            {
                base.ManageViewModelException(e);
                IsTranslationLoading = false;
            }
        }

        private Task DoSelectMention(MentionBoxUser mention)
        {
            // Passes the mention selection on to the shared MentionBox, with this view model as
            // the source.
            MentionBox.Instance.OnUserSelected(this, mention);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Writes the translated title and text into the post model. Description and Text both get
        /// WallText. It then updates the social buttons, publishes the translated post to other
        /// listeners and rebuilds Blocks. The translation banner goes right after the title block,
        /// or at index 0 if there is none. Example: [Title, Text, Image] gives index 0 + 1 = 1,
        /// which makes [Title, Banner, Text, Image].
        /// </summary>
        private void UpdateTranslatedUi(TranslatedPostBlocksPcl translatedBlocks)
        {
            this.Navigation.PostMoblock.Post.Title = TextUtils.DecodeHtml(translatedBlocks.WallTitle);
            this.Navigation.PostMoblock.Post.Description = TextUtils.DecodeHtml(translatedBlocks.WallText);
            this.Navigation.PostMoblock.Post.Text = TextUtils.DecodeHtml(translatedBlocks.WallText);

            SocialActionButtonsViewModel.UpdatePostDatas(ThePostMoblock); 
            
            EltariaMvxMessenger.Instance.Publish(new UpdateTranslatedPostMessage(this, ThePostMoblock.Post));
            
            var translatedBlocksViewModel = translatedBlocks.TranslatedBlocks?.ToViewModels()?.ToList();
            // Only when the banner is shown does a null block list end the method early and leave
            // the current Blocks in place. Otherwise Blocks is rebuilt from whatever was returned.
            if (ShouldShowTranslateImage)
            {
                if (translatedBlocksViewModel == null)
                {
                    return;
                }
                
                var titleBlock = translatedBlocksViewModel.FirstOrDefault(b => b.Type == EltariaPostDetailBlockTypeSdo.Title );
                var indexInsert = titleBlock == null ? 0 : translatedBlocksViewModel.IndexOf(titleBlock) + 1;

                // CultureInfo throws for a null or unknown culture name. Nothing catches that
                // here, so it reaches the catch in the calling translate command.
                var culture = new CultureInfo(ThePostMoblock.Post.OriginalCulture);
                var translationBlockViewModel = new PostDetailTranslationBlockViewModel(this, culture.DisplayName);
                translatedBlocksViewModel.Insert(indexInsert, translationBlockViewModel);
            }

            Blocks = ParseMentions(translatedBlocksViewModel, Mentions, false); 
        }

        private async Task DoGoToShareLink()
        {
            // A post with a state that is not published cannot be re-shared. A post with no state
            // is allowed.
            if (ThePostMoblock.Post.State.HasValue && ThePostMoblock.Post.State.Value != PostSocStateSdo.published)
            {
                return;
            }
            var selectedCategories = new List<CategoryLightSdo>();
            var selectedChannels = new List<ChannelSdo>();

            // Categories come from CategoryService synchronously, and channels are awaited one at
            // a time. Ids that do not resolve are left out of the draft.
            foreach (var category in ThePostMoblock.Post.CategoryList.Safe())
            {
                var theCategory = CategoryService.Instance.Get(category.Id);
                if (theCategory != null)
                {
                    selectedCategories.Add(theCategory);    
                }
            }
            
            foreach (var channelId in ThePostMoblock.Post.ChannelIds.Safe())
            {
                var theChannel = await ChannelsService.Instance.GetById(channelId);
                if (theChannel != null)
                {
                    selectedChannels.Add(theChannel);    
                }
            }

            // The share flow gets a draft built from the current post. IsShareAllowed reads
            // BookmarkInfos, which InitializeLogic sets.
            var result = await NavigationService.Instance.Navigate<ShareLinkStep1ViewModel, ShareLinkStep1ViewModel.Navigation, NavigationResults.BoolResult>(
                new ShareLinkStep1ViewModel.Navigation(string.Empty, typeof(BookmarkedPostActionsViewModel), new UgcDraftModel
                {
                    Content = ThePostMoblock.Post.WallText(),
                    ImageUrl = ThePostMoblock.Post.GetImageUrl(MediaSize.Small), 
                    Title = ThePostMoblock.Post.WallTitle(), 
                    Url = ThePostMoblock.Post.PostUrl,
                    IsShareAllowed = BookmarkInfos.IsShareable,
                    SelectedCategories = selectedCategories,
                    SelectedChannels = selectedChannels,
                    Post = ThePostMoblock.Post
                })
            );

            if (result.Value)
            {
                // Calls the overridden Close, so with more than one post in DetailBackStack this
                // pops back to the previous post instead of ending the screen.
                await Close();
            }
        }

        private Task DoShowShare()
        {
            // Hands the current post to the platform's native share sheet.
            return NativeShareService.Instance.Share(ThePostMoblock.Post);
        }

        private Task DoReportContent()
        {
            if (ThePostMoblock.Post == null)
            {
                return Task.CompletedTask;
            }

            // When the creator is unknown, the report is sent with Guid.Empty as the user id.
            return
                NavigationService.Instance.Navigate<ReportContentViewModel,
                    ReportContentViewModel.Navigation>(
                    new ReportContentViewModel.Navigation(AbusiveContentType.Content)
                        {PostId = ThePostMoblock.Post.Id, UserId = ThePostMoblock.Post.PostSocCreatorId ?? Guid.Empty}
                );
        }

        /// <summary>
        /// Opens the editor on the current post with its creation date and a WaitingForPublication
        /// state. An archived or removed result closes this screen with a removal result. A saved
        /// result refreshes the cached detail and then closes with a MyContentPostResult for the
        /// caller. Any other result, or null, leaves the screen open.
        /// </summary>
        private async Task DoEditPost()
        {
            if (ThePostMoblock.Post == null)
            {
                return;
            }

            var result = await NavigationService.Instance
                .Navigate<EditDetailViewModel, EditDetailViewModel.PostNavigation, EditPostResult>
                (
                    EditDetailViewModel.PostNavigation.Create(ThePostMoblock.Post, new PublicationInfos
                    {
                        DisplayDate = ThePostMoblock.Post.CreateAt,
                        State = PostSocStateSdo.WaitingForPublication,
                    }, false, false)
                );

            if (result != null)
            {
                if (result.Action == MyContentPostActionResult.Archived || result.Action == MyContentPostActionResult.Removed)
                {
                    await NavigationService.Instance.Close(this, new MyContentPostRemovedResult(ThePostMoblock.Post.Id, result.Action));
                }
                else if (result.Action == MyContentPostActionResult.Saved)
                {
                    try
                    {
                        // If this refresh fails, the error is logged and the screen still closes.
                        await PostService.Instance.GetDetail(ThePostMoblock.Post.Id, false, CancellationToken, true);
                    }
                    catch (Exception e)
                    {
                        AppLogger.Instance.TrackException(e);
                    }
                    // we refresh the current post
                    await NavigationService.Instance.Close(this, new MyContentPostResult(ThePostMoblock.Post.Id, result.Action));
                }
            }
        }

        /// <summary>
        /// Shows the busy state, asks PostHelper to delete the post and closes with a Removed
        /// result only when the deletion is reported as done. The busy flags are cleared afterwards
        /// in both cases.
        /// </summary>
        private async Task DoDeletePost()
        {
            if (ThePostMoblock?.Post == null)
            {
                return;
            }

            // show the busy indicator
            IsLoading = true;
            MvxViewModelExtensions.IsBusy(this, true);
            
            var isDeleted = await PostHelper.DoDeletePost(ThePostMoblock.Post.Id);
            if (isDeleted)
            {
                await NavigationService.Instance.Close(this, new MyContentPostRemovedResult(ThePostMoblock.Post.Id, MyContentPostActionResult.Removed));
            }
            
            // hide the busy indicator
            IsLoading = false;
            MvxViewModelExtensions.IsBusy(this, false);
        }

        /// <summary>
        /// Works on the first audio file only. In AwaitingPlay it fills the track metadata from the
        /// post and starts playback. Playing pauses and Paused resumes the shared global player.
        /// The method does not change PodcastState itself: the player's update message does that,
        /// through CheckCurrentPostAudioPodcastState.
        /// </summary>
        private Task DoPlayAudio()
        {
            if (AudioFiles?.Any() == true)
            {
                switch (PodcastState)
                {
                    case PodcastStateEnum.AwaitingPlay:
                        // Cleared again in OnGlobalPlayerUpdatedReceived once the player reports
                        // back.
                        IsLoadingAudio = true;
                        //Only one file is supported
                        var podcast = AudioFiles.FirstOrDefault();

                        podcast.TrackName = ThePostMoblock.Post.Title;
                        // The cover image is the first media's image URL, or null when the post
                        // has no media.
                        var imageUrl = ThePostMoblock.Post.MediaList?.FirstOrDefault()?.Image?.Url;
                        podcast.ImageUrl = imageUrl;
                        podcast.SocialAccountName = ThePostMoblock.Post.SocialAccountDisplayName;
                        AudioService.Instance.PlayAudioFile(podcast);

                        break;
                    case PodcastStateEnum.Playing:
    
                        XService.Instance.GlobalPlayerClient.PausePlayer();
                        break;
                    case PodcastStateEnum.Paused:
                        XService.Instance.GlobalPlayerClient.ResumePlayer();
                        break;
                }
            }

            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Fills the same track metadata as DoPlayAudio and queues the first audio file instead of
        /// playing it.
        /// </summary>
        private Task DoAddToPlaylist()
        {
            if (AudioFiles?.Any() == true)
            {
                //Only one file is supported
                var podcast = AudioFiles.FirstOrDefault();

                podcast.TrackName = ThePostMoblock.Post.Title;
                var imageUrl = ThePostMoblock.Post.MediaList?.FirstOrDefault()?.Image?.Url;
                podcast.ImageUrl = imageUrl;
                podcast.SocialAccountName = ThePostMoblock.Post.SocialAccountDisplayName;
                AudioService.Instance.AddToPlayList(podcast);
            }

            return Task.CompletedTask;
        }
        
        private Task DoShowUserDetail(Guid? userId)
        {
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        /// <summary>
        /// Same flow as DoDeletePost, except that it archives the post and closes with an Archived
        /// result.
        /// </summary>
        private async Task DoArchivePost()
        {
            // show the busy indicator
            IsLoading = true;
            MvxViewModelExtensions.IsBusy(this, true);
            
            var isDeleted = await PostHelper.DoArchivePost(ThePostMoblock.Post.Id);
            if (isDeleted)
            {
                await NavigationService.Instance.Close(this, new MyContentPostRemovedResult(ThePostMoblock.Post.Id, MyContentPostActionResult.Archived));
            }
            
            // hide the busy indicator
            IsLoading = false;
            MvxViewModelExtensions.IsBusy(this, false);
        }
        
        /// <summary>
        /// Called by the video player to meet the deep-read rule that DoReadReceiptCommand checks.
        /// </summary>
        private Task DoVideoPlayerReadReceipt()
        {
            IsDeepRead = true;
            return Task.CompletedTask;
        }

        #region Properties

        /// <summary>
        /// Computed, so it is raised by hand wherever its inputs change: in the
        /// ShouldShowExternalLink setter, in CreateSocialActionButtonsViewModel and in
        /// InitializeLogic.
        /// </summary>
        public bool ShowsLikesOrLink => SocialActionButtonsViewModel?.Reactions?.ShouldShowReactionView == true || ShouldShowExternalLink;

        /// <summary>
        /// Works out to "not mandatory, or mandatory with the read receipt done". It reads
        /// Navigation.IsMandatory and ThePostMoblock.Post, so both must be set.
        /// </summary>
        public bool ShouldDisplayActionBar => !Navigation.IsMandatory || (Navigation.IsMandatory && ThePostMoblock.Post.IsReadReceiptDone);

        public PostNavigation Navigation { get; set; }
        
        /// <summary>
        /// True from two comments up. It and the label below are raised by hand each time
        /// CommentsNumber changes.
        /// </summary>
        public bool ShouldDisplaySeeMoreComments => CommentsNumber > 1;
        /// <summary>
        /// Example: with CommentsNumber 5 this gives the localized "view all" text followed by "
        /// (5)".
        /// </summary>
        public string SeeMoreCommentsTxt => PostDetail.TxtViewAllComment + " (" + CommentsNumber.ToString() + ")";

        public bool IsLoadingAudio
        {
            get => _isLoadingAudio;
            set => SetProperty(ref _isLoadingAudio, value);
        }
        
        public bool ShouldCheckPlayerState
        {
            get => _shouldCheckPlayerState;
            set => SetProperty(ref _shouldCheckPlayerState, value);
        }

        public List<Guid> DetailBackStack
        {
            get => _detailBackStack;
            set => SetProperty(ref _detailBackStack, value);
        }

        public List<PostDetailBlockViewModel> Blocks
        {
            get => _blocks;
            set => SetProperty(ref _blocks, value);
        }

        public CommentViewModel LastComment
        {
            get => _lastComment;
            set => SetProperty(ref _lastComment, value);
        }

        public bool HasTags
        {
            get => _hasTags;
            set => SetProperty(ref _hasTags, value);
        }

        public List<TagElementViewModel> Tags
        {
            get => _tags;
            set => SetProperty(ref _tags, value);
        }

        public bool IsEdito
        {
            get => _isEdito;
            set => SetProperty(ref _isEdito, value);
        }
        
        public bool ShouldUpdateDetailImage
        {
            get => _shouldUpdateDetailImage;
            set => SetProperty(ref _shouldUpdateDetailImage, value);
        }

        public bool ShouldShowReportContentButton
        {
            get => this._shouldShowReportContentButton;
            set => this.SetProperty(ref this._shouldShowReportContentButton, value);
        }
        
        /// <summary>
        /// The extra RaisePropertyChanged notifies even when SetProperty found the value unchanged
        /// and raised nothing. OnUpdateCommentReactionDone relies on that raise to redraw the
        /// comment.
        /// </summary>
        public bool ShouldDisplayLastComment
        {
            get => this._shouldDisplayLastComment;
            set
            {
                this.SetProperty(ref this._shouldDisplayLastComment, value);
                this.RaisePropertyChanged(() => ShouldDisplayLastComment);
            }
        }
        
        /// <summary>
        /// Hides the last-comment area for must-read posts and for posts with comments turned off.
        /// As above, it always notifies.
        /// </summary>
        public bool ShouldUnDisplayLastComment
        {
            get => this._shouldUnDisplayLastComment;
            set
            {
                this.SetProperty(ref this._shouldUnDisplayLastComment, value);
                this.RaisePropertyChanged(() => ShouldUnDisplayLastComment);
            }
        }

        public bool ShouldShowSeeOriginalButton
        {
            get => _shouldShowSeeOriginalButton;
            set => SetProperty(ref _shouldShowSeeOriginalButton, value);
        }

        public string ReadingTime
        {
            get => _readingTime;
            set => SetProperty(ref _readingTime, value);
        }

        public bool IsRead
        {
            get => _isRead;
            set => SetProperty(ref _isRead, value);
        }

        public bool ShouldShowTranslateButton
        {
            get => _shouldShowTranslateButton;
            set => SetProperty(ref _shouldShowTranslateButton, value);
        }

        public bool ShouldShowTranslateImage
        {
            get => _shouldShowTranslateImage;
            set => SetProperty(ref _shouldShowTranslateImage, value);
        }

        public List<GridPostViewModel> RecommandationsPosts
        {
            get => _recommandationsPosts;
            set => SetProperty(ref _recommandationsPosts, value);
        }
        public List<SameAuthorPostViewModel> UserRecommandedPosts
        {
            get => _userRecommandedPosts;
            set => SetProperty(ref _userRecommandedPosts, value);
        }

        public bool ShouldShowRecommandations
        {
            get => _shouldShowRecommandations;
            set => SetProperty(ref _shouldShowRecommandations, value);
        }
        
        public bool ShouldShowUserRecommandations
        {
            get => _shouldShowUserRecommandations;
            set => SetProperty(ref _shouldShowUserRecommandations, value);
        }

        public string UserRecommandedPostsLabel
        {
            get => _userRecommandedPostsLabel;
            set => SetProperty(ref _userRecommandedPostsLabel, value);
        }

        public bool IsTranslationLoading
        {
            get => _isTranslationLoading;
            set => SetProperty(ref _isTranslationLoading, value);
        }

        public BookmarkViewModel BookmarkInfos
        {
            get => _bookmarkInfos;
            set => SetProperty(ref _bookmarkInfos, value);
        }
        
        public bool ShouldCloseViewModel
        {
            get => _shouldCloseViewModel;
            set => SetProperty(ref _shouldCloseViewModel, value);
        }

        public bool ShouldShowArchiveButton
        {
            get => _shouldShowArchiveButton;
            set => SetProperty(ref _shouldShowArchiveButton, value);
        }

        public bool ShouldShowMandatoryButton
        {
            get => _shouldShowMandatoryButton;
            set => SetProperty(ref _shouldShowMandatoryButton, value);
        }

        public bool MustDeepRead
        {
            get => _mustDeepRead;
            set => SetProperty(ref _mustDeepRead, value);
        }
        
        public bool IsDeepRead
        {
            get => _isDeepRead;
            set => SetProperty(ref _isDeepRead, value);
        }

        public string TxtReadReceiptButtonLabel
        {
            get => _txtReadReceiptButtonLabel;
            set => SetProperty(ref _txtReadReceiptButtonLabel, value);
        }

        public bool ShouldShowDeleteButton
        {
            get => _shouldShowDeleteButton;
            set => SetProperty(ref _shouldShowDeleteButton, value);
        }

        public SocialNetworkNameSdo SocialNetwork
        {
            get => _socialNetwork;
            set => SetProperty(ref _socialNetwork, value);
        }

        public bool ShouldDisplayMediaCount
        {
            get => _shouldDisplayMediaCount;
            set => SetProperty(ref _shouldDisplayMediaCount, value);
        }
        
        public string PostExtract
        {
            get => _postExtract;
            set => SetProperty(ref _postExtract, value);
        }

        public bool ExtractLoading
        {
            get => _extractLoading;
            set => SetProperty(ref _extractLoading, value);
        }
        
        public bool ShouldDisplayOfficialIcon
        {
            get => _shouldDisplayOfficialIcon;
            set => SetProperty(ref _shouldDisplayOfficialIcon, value);
        }
        
        public bool ShouldDisplayCampaign
        {
            get => _shouldDisplayCampaign;
            set => SetProperty(ref _shouldDisplayCampaign, value);
        }
        
        public string PostNetworkName
        {
            get => _postNetworkName;
            set => SetProperty(ref _postNetworkName, value);
        }

        public string OriginalLinkHtml
        {
            get => _originalLinkHtml;
            set => SetProperty(ref _originalLinkHtml, value);
        }
        
        public string Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }
        
        /// <summary>
        /// ShowsLikesOrLink depends on this value, so the setter raises it too.
        /// </summary>
        public bool ShouldShowExternalLink
        {
            get => _shouldShowExternalLink;
            set
            {
                SetProperty(ref _shouldShowExternalLink, value);
                RaisePropertyChanged(() => ShowsLikesOrLink);
            }
        }

        public string LinkDomain
        {
            get => _linkDomain;
            set => SetProperty(ref _linkDomain, value);
        }
        
        public bool ShouldDisplayRetweet
        {
            get => _shouldDisplayRetweet;
            set => SetProperty(ref _shouldDisplayRetweet, value);
        }
        
        /// <summary>
        /// Only this class sets it, and only to true at the end of a successful load. A later
        /// reload through the back stack does not reset it.
        /// </summary>
        public bool HasEverythingLoaded
        {
            get => _hasEverythingLoaded;
            private set => SetProperty(ref _hasEverythingLoaded, value);
        }

        public bool ShouldDisplayMultiPhotos
        {
            get => _shouldDisplayMultiPhotos;
            set => SetProperty(ref _shouldDisplayMultiPhotos, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public int ImageWidth
        {
            get => _imageWidth;
            set => SetProperty(ref _imageWidth, value);
        }

        public int ImageHeight
        {
            get => _imageHeight;
            set => SetProperty(ref _imageHeight, value);
        }
        public List<AudioFileViewModel> AudioFiles
        {
            get => _audioFiles;
            set => SetProperty(ref _audioFiles, value);
        }
        
        public bool LastCommentWasRemoved
        {
            get => _lastCommentWasRemoved;
            set => SetProperty(ref _lastCommentWasRemoved, value);
        }

        public bool IsNativeVideoAutoplay
        {
            get => _isNativeVideoAutoplay;
            set => SetProperty(ref _isNativeVideoAutoplay, value);
        }
        
        public string AutoPlayVideoUrl
        {
            get => _autoPlayVideoUrll;
            set => SetProperty(ref _autoPlayVideoUrll, value);
        }
        /// <summary>
        /// Filled from the internal content's attachments, and set to an empty collection when
        /// there are none, so bindings never see a missing list after a load.
        /// </summary>
        public ObservableCollection<MediaFileViewModel> AttachedFiles
        {
            get => _attachedFiles;
            set => SetProperty(ref _attachedFiles, value);
        }

        public bool HasDocuments
        {
            get => _hasDocuments;
            set => SetProperty(ref _hasDocuments, value);
        }

        public PodcastStateEnum PodcastState
        {
            get => _podcastState;
            set => SetProperty(ref _podcastState, value);
        }

        public string PodcastStateString
        {
            get => _podcastStateString;
            set => SetProperty(ref _podcastStateString, value);
        }
        
        #endregion

        /// <summary>
        /// Subscriptions are made at construction, before Prepare runs, and stay until ViewDestroy.
        /// </summary>
        public PostDetailV2ViewModel()
        {
            RegisterMessages();
        }

        private void DoViewDestroy()
        {
            UnregisterMessages();
        }

        /// <summary>
        /// UpdateLastCommentMessage is handled on a thread-pool thread and the global player state
        /// on the main thread. The other messages use the messenger's default subscription. Each
        /// token is written into its field through the ref argument.
        /// </summary>
        void RegisterMessages()
        {
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<UpdateLastCommentMessage>(ref _commentToken, UpdateLAstCommentMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken, OnCommentDone);
            EltariaMvxMessenger.Instance.Subscribe<ShareDoneMessage>(ref _shareDoneSubscriptionToken, OnShareDone);
            EltariaMvxMessenger.Instance.Subscribe<ShareLoadingMessage>(ref _shareLoadingSubscriptionToken, OnShareLoading);
            EltariaMvxMessenger.Instance.Subscribe<BookmarkPostUpdateMessage>(ref _bookmarkSubscriptionToken, OnBookmarkChanged);
            EltariaMvxMessenger.Instance.Subscribe<UpdateCommentReactionDone>(ref _updateCommentReactionDoneToken, OnUpdateCommentReactionDone);
            EltariaMvxMessenger.Instance.Subscribe<UpdateCommentReactionDone>(ref _updateCommentReactionDoneToken, OnUpdateCommentReactionDone);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage, OnGlobalPlayerUpdatedReceived);
        }
        
        private void OnGlobalPlayerUpdatedReceived(GlobalPlayerStateUpdatedMessage message)
        {
            // Ends the loading state that DoPlayAudio started, now that the player has reported
            // back.
            IsLoadingAudio = false;
            ShouldCheckPlayerState = true;
            CheckCurrentPostAudioPodcastState(message.IsPlaying, message.ShouldBeDisplayed, message.PostId);
        }
        
        /// <summary>
        /// Maps the global player state onto this post's podcast button. Example: player shown,
        /// playing and on this post gives Playing with the pause label. Shown, not playing and on
        /// this post gives Paused with the resume label. Anything else, such as another post, a
        /// hidden player or a null post id, gives AwaitingPlay with the play label. A post without
        /// audio leaves the state unchanged.
        /// </summary>
        private void CheckCurrentPostAudioPodcastState(bool isPlaying, bool isPlayerDisplayed, Guid? postId)
        {
            //Only one file is supported
            var podcast = AudioFiles?.FirstOrDefault();

            if (podcast == null)
            {
                return;
            }


            if (isPlayerDisplayed && isPlaying && postId == ThePostMoblock.Post.Id)
            {
                PodcastState = PodcastStateEnum.Playing;
                PodcastStateString = PostStrings.TxtPausePodcastBtnLabel;
                return;
            }

            if (isPlayerDisplayed && !isPlaying && postId == ThePostMoblock.Post.Id)
            {
                PodcastState = PodcastStateEnum.Paused;
                PodcastStateString = PostStrings.TxtResumePodcastBtnLabel;
                return;
            }
    
            PodcastState = PodcastStateEnum.AwaitingPlay;
            PodcastStateString = PostStrings.TxtPlayPodcastBtnLabel;
        }

        /// <summary>
        /// The removed flag is set even when the message brings a replacement comment, so the next
        /// OnCommentDone skips its own LastComment update once. A null comment hides the
        /// last-comment area.
        /// </summary>
        private async void UpdateLAstCommentMessageReceived(UpdateLastCommentMessage message)
        {
            if (message == null)
            {
                return;
            }
            
            LastCommentWasRemoved = true;
            if (message.Comment != null)
            {
                LastComment = message.Comment;
                ShouldDisplayLastComment = true;
            }
            else
            {
                LastComment = null;
                ShouldDisplayLastComment = false;
            }
            
        }
        
        /// <summary>
        /// Publishes a TranslatedPostMessage for the current post with both flags false, then
        /// releases the subscription tokens. It reads ThePostMoblock.Post, so it runs after a post
        /// has been loaded.
        /// </summary>
        void UnregisterMessages()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<UpdateLastCommentMessage>(ref _commentToken);
            
            EltariaMvxMessenger.Instance.Publish(new TranslatedPostMessage(this, ThePostMoblock.Post, false, false));
            EltariaMvxMessenger.Instance.Unsubscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ReactionDoneMessage>(ref _likeDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareDoneMessage>(ref _shareDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareLoadingMessage>(ref _shareLoadingSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<BookmarkPostUpdateMessage>(ref _bookmarkSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<UpdateCommentReactionDone>(ref _updateCommentReactionDoneToken);
            EltariaMvxMessenger.Instance.Unsubscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage);
        }

        private async Task InitializeLogic()
        {
            // Returns before the try block, so the finally cache update does not run without a
            // navigation moblock.
            if (Navigation == null || Navigation.PostMoblock == null)
            {
                return;
            }

            try
            {
                // The autoplay state is reset here, because InitializeMedias sets it again only
                // for a single native video.
                IsNativeVideoAutoplay = false;
                AutoPlayVideoUrl = null;
                ThePostMoblock = Navigation.PostMoblock;

                //Only one file is supported for podcast
                AudioFiles = ThePostMoblock.Post.AudioFiles.ToViewModels(ThePostMoblock.Post.Id).ToList();

                // Restores the podcast button when the screen opens. If the player holds any item,
                // it is treated as displayed, and the item's post id decides whether it belongs to
                // this post.
                var currentGlobalPlayerItem = XService.Instance.GlobalPlayerClient.GetCurrentGlobalPlayerItem();
                if (currentGlobalPlayerItem != null)
                {
                    CheckCurrentPostAudioPodcastState(currentGlobalPlayerItem.IsPlaying, true, currentGlobalPlayerItem.PostId);
                }
                else
                {
                    CheckCurrentPostAudioPodcastState(false, false, null);
                }

                // InitializeHeader creates SocialActionButtonsViewModel, which ShowsLikesOrLink
                // reads right after.
                await InitializeHeader();
                this.VideoPlayerParams = this.SetVideoPlayerParams();
                await RaisePropertyChanged(() => ShowsLikesOrLink);

                // Media and header come from the list model before any network call, so the top of
                // the screen can render early.
                this.InitializeMedias();
                this.SocialNetwork = this.ThePostMoblock.Post.SocialNetwork();
                // For posts whose network is HardCoded3Eltaria, the image is hidden, overriding
                // what InitializeMedias set.
                if ((this.SocialNetwork == SocialNetworkNameSdo.HardCoded3Eltaria))
                {
                    this.IsImageVisible = false;
                }
                this.ShouldUpdateDetailImage = true;
                // Attachments are hidden until the internal content reply decides them further
                // down.
                this.ShouldShowAttachedFilesButton = this.HasDocuments = false;

                await this.RaisePropertyChanged(() => ShouldUpdateDetailImage);

                // The detail and recommendation requests start now without being awaited, so they
                // run alongside the internal content request.
                var getDetailTask = PostService.Instance.GetDetail(ThePostMoblock.Post.Id, false, CancellationToken);
                var recommendationsTask = PostService.Instance.GetRecommandedPosts(ThePostMoblock.Post.Id, CancellationToken);

                var loadingTasks = new List<Task> {getDetailTask, recommendationsTask};

                Task<PostDetailSameAuthorPanelSdo> getSameAuthorPosts = null;
                // Same-author posts are requested only for Comment-type posts that have a creator
                // id. Otherwise the task stays null, and null is passed on.
                if (ThePostMoblock.Post.PostSocType == PostSocTypeSdo.Comment)
                {
                    if (ThePostMoblock.Post.PostSocCreatorId.HasValue)
                    {
                        getSameAuthorPosts =
                            UserService.Instance.GetPostsFromSameAuthor(ThePostMoblock.Post.PostSocCreatorId.Value,
                                ThePostMoblock.Post.Id, CancellationToken, false); 
                        loadingTasks.Add(getSameAuthorPosts);
                    }
                }

                //We try to retrieve the internal Posts
                var internalContentTask =
                    InternalContentService.Instance.GetInternalContentPostAsync(Navigation.PostMoblock.Post.Id, false,
                        Navigation.PostMoblock.Post.PostSocContentId, CancellationToken, true);
                ThePostContent = await internalContentTask;
                // WhenAll rethrows the first failure from the list, which sends the whole load to
                // the catch block.
                await Task.WhenAll(loadingTasks);

                //We retrieve the detail
                EltariaPostDetailSdo post = getDetailTask.Result;
                PostDetailHeaderSdo header = post?.Header;
                // With no detail or header, the values from InitializeHeader stay, the finally
                // block still clears the loading flags, and HasEverythingLoaded is not set.
                if (post == null || header == null)
                {
                    return;
                }

                // The same-author label formatted inside uses PostNetworkName as InitializeHeader
                // set it, because the detail header's name is assigned on the next lines.
                InitializeRecommandations(recommendationsTask.Result, getSameAuthorPosts?.Result);
                InitializeBlocksDetail(post);
                PostNetworkName = header.HeaderName;
                Date = header.SubmissionDate.TimeAgoLocal();

                PostHasSocialActions = header.HasShared;
                ShouldDisplayOfficialIcon = header.IsOfficial;
                // Bookmark state passed in by the caller takes priority. Otherwise it comes from
                // the detail header. Parent links the new holder back to this view model.
                if (Navigation.BookmarkInfos != null)
                {
                    BookmarkInfos = new BookmarkViewModel(ThePostMoblock.Post, Navigation.BookmarkInfos.BookmarkId,
                        Navigation.BookmarkInfos.IsBookmarked, Navigation.BookmarkInfos.CanBeBookmarked,
                        Navigation.BookmarkInfos.IsShareable)
                    {
                        Parent = this
                    };    
                }
                else
                {
                    BookmarkInfos = new BookmarkViewModel(ThePostMoblock.Post, header.BookmarkId, header.HasBookmarked,
                        header.CanBookmark, header.CanShare)
                    {
                        Parent = this
                    };    
                }

                var channels = await ChannelsService.Instance.ListByIds(post.ChannelIds);
                var channelsTagLight = channels?.ToTagElementViewModels()?.ToList();
                var categoriesTagLight = post.Categories?.Select(t => t.ToCategoryLightSdo())?.ToTagElementViewModels()?.ToList();
                // Channel tags are listed first, then category tags.
                Tags = channelsTagLight.Safe().Concat(categoriesTagLight.Safe()).ToList(); 
                HasTags = Tags?.Any() == true;
                await RaisePropertyChanged(() => Tags);

                //We retrieve the last comment and the comment number
                EltariaPostDetailCommentSdo lastComment = post.CommentsInfos?.LastComment;
                // A missing comment block counts as zero comments, which also hides the "see more"
                // link.
                CommentsNumber = post.CommentsInfos?.CommentCount ?? 0;
                await RaisePropertyChanged(() => ShouldDisplaySeeMoreComments);
                await RaisePropertyChanged(() => SeeMoreCommentsTxt);
                if (lastComment != null)
                {
                    // LastComment is replaced only when the detail has one. Otherwise the earlier
                    // value stays, but ShouldDisplayLastComment below turns false and hides it.
                    LastComment = new CommentViewModel(lastComment, null);  
                }

                ShouldDisplayLastComment = post.CommentsInfos != null && post.CommentsInfos.LastComment != null && post.CommentsInfos.CommentsEnabled;

                // A must-read post shows the read receipt button and hides the last comment.
                // Turning comments off also hides it.
                ShouldShowMandatoryButton = ShouldUnDisplayLastComment = post.MustRead;
                if (post.CommentsInfos?.CommentsEnabled == false)
                {
                    ShouldUnDisplayLastComment = true;
                }

                MustDeepRead = post.MustDeepRead;
                IsDeepRead = false;
                // A custom button text on the post wins. Otherwise the deep-read or the standard
                // label is used, depending on MustDeepRead.
                if (string.IsNullOrEmpty(ThePostMoblock.Post.MustReadButtonText))
                {
                    if (MustDeepRead)
                    {
                        TxtReadReceiptButtonLabel = PostDetail.TxtDeepReadReceiptButtonLabel;
                    }
                    else
                    {
                        TxtReadReceiptButtonLabel = PostDetail.TxtReadReceiptButtonLabel;        
                    }
                }
                else
                {
                    TxtReadReceiptButtonLabel = ThePostMoblock.Post.MustReadButtonText;    
                }


                if (ThePostContent!= null && ThePostContent.MediasAttachments.Safe().Any())
                {
                    var filesViewModel = ThePostContent.MediasAttachments.ToViewModels().ToList();
                    this.AttachedFiles = new ObservableCollection<MediaFileViewModel>(filesViewModel);
                    this.ShouldShowAttachedFilesButton = this.HasDocuments = true;
                }
                else
                {
                    this.AttachedFiles = new ObservableCollection<MediaFileViewModel>();
                    this.ShouldShowAttachedFilesButton = this.HasDocuments = false;
                }

                //We stop the busy indicator
                Loading = IsBusy = false;
                // Reached only when every step above has succeeded.
                HasEverythingLoaded = true;
            }
            catch (Exception ex)
            {
                // Logs the failure together with the post id. Setting ExtractLoading to false
                // clears that loading indicator.
                ExtractLoading = false;
                base.ManageViewModelException(ex, new Dictionary<string, string> {{"postId", ThePostMoblock?.Post?.Id.ToString()}});
            }
            finally
            {
                //We update the post in cache
                if (Navigation.PostMoblock?.Post?.WallAvailableActions != null)
                {
                    // Runs after success, failure or an early return. If the post has a
                    // HardCoded6Shopping action that is not ON, it is switched ON, saved to the
                    // post cache and pushed to post lists through UpdatePostInListMessage.
                    var socialPostButtonSdo = Navigation.PostMoblock.Post.WallAvailableActions.FirstOrDefault(w => w.Network == SocialNetworkNameSdo.HardCoded6Shopping);
                    if (socialPostButtonSdo != null && socialPostButtonSdo.State != SocialButtonStateSdo.ON)
                    {
                        socialPostButtonSdo.State = SocialButtonStateSdo.ON;
                        await PostService.Instance.UpdatePostInCacheAsync(Navigation.PostMoblock.Post);

                        EltariaMvxMessenger.Instance.Publish(new UpdatePostInListMessage(this, Navigation.PostMoblock.Post));
                    }
                }

                // Clears the loading flags on every path through the try block.
                Loading = IsBusy = false;
            }
        }

        /// <summary>
        /// Builds the content blocks from the detail. With S for ShouldShowTranslateButton and T
        /// for IsTranslated: the translate image shows when S or T is true, the Translate button
        /// when S and not T, and See Original when S and T. Example: S true and T false shows the
        /// image and Translate. S false and T true shows only the image.
        /// </summary>
        private void InitializeBlocksDetail(EltariaPostDetailSdo detailInfos)
        {
            ShouldShowTranslateImage = detailInfos.ShouldShowTranslateButton || detailInfos.IsTranslated;
            ShouldShowTranslateButton = detailInfos.ShouldShowTranslateButton && !detailInfos.IsTranslated;
            ShouldShowSeeOriginalButton = detailInfos.ShouldShowTranslateButton && detailInfos.IsTranslated;
            // The singular label is used only when the reading time is exactly 1. For example, 3
            // formats the plural label with 3.
            var readingTimeLabel = detailInfos.ReadingTime == 1
                ? PostDetail.TxtReadingTimeSingularLabel
                : PostDetail.TxtReadingTimePluralLabel;
            ReadingTime = string.Format(readingTimeLabel, detailInfos.ReadingTime);
            IsRead = detailInfos.IsRead;
            var detailBlocksViewModel = detailInfos.Blocks?.ToViewModels()?.ToList();
            var titleBlock = detailBlocksViewModel?.FirstOrDefault(b => b.Type == EltariaPostDetailBlockTypeSdo.Title );
            
            // The title block is moved to the front, and the translation banner goes right after
            // it. Example: [Image, Title, Text] has the title at index 1, which gives [Title,
            // Image, Text], and the banner goes in at 1 to give [Title, Banner, Image, Text].
            // Without a title, the banner goes at index 0.
            var indexInsert = titleBlock != null ? detailBlocksViewModel.IndexOf(titleBlock) : 0;
            if (indexInsert > 0)
            {
                detailBlocksViewModel.RemoveAt(indexInsert);
                detailBlocksViewModel.Insert(0, titleBlock);
                indexInsert = 0;
            }
            indexInsert = titleBlock != null ? indexInsert + 1 : indexInsert;
            
            // The external link shows only when the source links HTML has something other than
            // whitespace.
            ShouldShowExternalLink = !string.IsNullOrWhiteSpace(detailInfos.SourceLinksRawHtml);
            OriginalLinkHtml = detailInfos.SourceLinksRawHtml;

            // The banner is added here whatever the translation flags say. If the post's culture
            // name is null or unknown, CultureInfo throws, the error is reported, and the blocks
            // are kept without a banner.
            try
            {
                var culture = new CultureInfo(ThePostMoblock.Post.OriginalCulture);
                var translationBlockViewModel = new PostDetailTranslationBlockViewModel(this, culture.DisplayName);
                detailBlocksViewModel?.Insert(indexInsert, translationBlockViewModel);
            }
            catch (Exception ex)
            {
                base.ManageViewModelException(ex, new Dictionary<string, string> {{"postId", ThePostMoblock?.Post?.Id.ToString()}});
            }
            // ParseMentions from the base class turns mentions in the blocks into links, using the
            // current Mentions.
            Blocks = ParseMentions(detailBlocksViewModel, Mentions, false);
        }

        /// <summary>
        /// Same-author posts are shown only for Comment-type posts with a creator id and at least
        /// one post. General recommendations are shown when the reply has any posts. A null reply
        /// hides them.
        /// </summary>
        private void InitializeRecommandations(GetRecommandedPostsResponsePcl recommendations, PostDetailSameAuthorPanelSdo userRecommendations)
        {
            if (this.ThePostMoblock.Post.PostSocType == PostSocTypeSdo.Comment)
            {
                if (this.ThePostMoblock.Post.PostSocCreatorId != null)
                {
                    this.UserRecommandedPosts = userRecommendations?.Posts.Safe().ToViewModels().ToList();
                    this.ShouldShowUserRecommandations = this.UserRecommandedPosts.Safe().Any();
                    this.UserRecommandedPostsLabel = string.Format(PostDetail.TxtUserRecommendedLabel, this.PostNetworkName);
                }
            }

            this.ShouldShowRecommandations = recommendations?.Posts.Safe().Any() ?? false;
            this.RecommandationsPosts = recommendations?.Posts.Safe().ToViewModels().ToList();
        }

        /// <summary>
        /// Fills the header from the list model, before the detail arrives, and creates the social
        /// action buttons. The archive and delete buttons each need the post state to allow them,
        /// the company setting for the My Contents action bar, the current user as the creator, and
        /// a screen opened from My Contents. The setting is fetched only when the state check
        /// passes.
        /// </summary>
        private async Task InitializeHeader()
        {
           // An edito post counts only when its network is HardCoded6Shopping.
           this.IsEdito = this.ThePostMoblock.Post.PostSocType == PostSocTypeSdo.edito &&
                          this.ThePostMoblock.Post.SocialNetwork() == SocialNetworkNameSdo.HardCoded6Shopping;
           this.Date = this.ThePostMoblock.Post.Header?.SubmissionDate.TimeAgoLocal();
           this.PostNetworkName = this.ThePostMoblock.Post.Header?.HeaderName;
           this.PostHasSocialActions = this.ThePostMoblock.Post.Header?.HasShared ?? false;
           this.ShouldDisplayOfficialIcon = this.ThePostMoblock.Post.Header?.IsOfficial ?? false;
           this.ShouldDisplayCampaign = this.ThePostMoblock.Post.HasCampaign();
           this.CreateSocialActionButtonsViewModel(this.ThePostMoblock.Post.Id);

           // The report button follows the company parameter alone.
           this.ShouldShowReportContentButton = EltariaApp.Instance.CurrentCompanyParameters.ReportContentEnabled;
           var shouldShowArchiveButton = this.ThePostMoblock.Post?.State?.IsUgcListArchive() == true &&
                                                 await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.ShouldDisplayMyContentsActionBar);
           this.ShouldShowArchiveButton = shouldShowArchiveButton &&
                                          this.ThePostMoblock.Post.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id &&
                                          this.Navigation.FromMyContents;
           
           var shouldShowDeleteButton = this.ThePostMoblock.Post?.State?.IsUgcListDelete() == true && 
                                          await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.ShouldDisplayMyContentsActionBar); 
           this.ShouldShowDeleteButton = shouldShowDeleteButton &&
                                         this.ThePostMoblock.Post.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id &&
                                         this.Navigation.FromMyContents;
        }

        /// <summary>
        /// Chooses the image size from the number of media. With album display on, more than 3
        /// media gives AlbumLarge, 2 or 3 gives AlbumMedium, and anything else gives Small.
        /// Example: 5 media with album display gives AlbumLarge, and the same 5 without it give
        /// Small.
        /// </summary>
        private void InitializeMedias()
        {
            MediaSize mediaSize;
            if (ThePostMoblock.Post.MediaList.Safe().Count() > 3 && EltariaApp.Instance.CurrentDevice.IsAlbumDisplayEnabled)
            {
                mediaSize = MediaSize.AlbumLarge;
            }
            else if (ThePostMoblock.Post.MediaList.Safe().Count() > 1 && EltariaApp.Instance.CurrentDevice.IsAlbumDisplayEnabled)
            {
                mediaSize = MediaSize.AlbumMedium;
            }
            else
            {
                mediaSize = MediaSize.Small;
            }

            // Native video players come first, then embedded players. Otherwise the media list is
            // built from images alone.
            if (ThePostMoblock.Post.HasNativeVideo())
            {
                this.Medias = ThePostMoblock.Post.MediaList.Safe().ToMediaListViewModel(ThePostMoblock.Post.NativeMediaPlayers, ThePostMoblock.Post.GetImageUrl(mediaSize), mediaSize);
            }
            else if (ThePostMoblock.Post.HasEmbeddedVideo())
            {
                this.Medias = ThePostMoblock.Post.MediaList.Safe().ToMediaListViewModel(ThePostMoblock.Post.EmbedMediaPlayers, ThePostMoblock.Post.GetImageUrl(mediaSize), mediaSize);
            }
            else
            {
                this.Medias = ThePostMoblock.Post.MediaList.Safe().ToMediaListViewModel(ThePostMoblock.Post.GetImageUrl(mediaSize), mediaSize);
            }

            // A null Medias list counts as visible, because null != 0 is true in C#.
            IsImageVisible = this.Medias.Medias?.Count != 0;
            ImageUrl = ThePostMoblock.Post.GetImageUrl(mediaSize);
            ImageWidth = ThePostMoblock.Post.GetImageWidth();
            ImageHeight = ThePostMoblock.Post.GetImageHeight();
            ShouldDisplayMultiPhotos = this.Medias?.RemainingCount > 0;
            ShouldDisplayMediaCount = this.Medias.RemainingCount > 0;

            if (ThePostMoblock.Post.MediaList.Safe().Any())
            {
                // With media, the video icon shows when there is a video, the post is not a
                // multi-photo one and it is not a native podcast. Without media, the moblock's own
                // flags decide.
                ShouldDisplayMediaIcon = this.Medias.Medias.OfType<EltariaMediaVideoViewModel>().Any() && !ShouldDisplayMultiPhotos && !ThePostMoblock.IsNativePodcast;
            }
            else
            {
                ShouldDisplayMediaIcon = ThePostMoblock.ShouldDisplayMediaIcon && !ThePostMoblock.ShouldDisplayPodcastBtn;
            }

            // Autoplay is set only for a single media item that is a native-provider video with
            // the media icon shown.
            if (ShouldDisplayMediaIcon && this.Medias?.Medias != null && this.Medias.Medias.Count == 1)
            {
                var video = this.Medias.Medias.OfType<EltariaMediaVideoViewModel>().Safe().FirstOrDefault();
                if (video != null && video.Provider == EmbedMediaPlayerProviderSdo.Native)
                {
                    IsNativeVideoAutoplay = true;
                    AutoPlayVideoUrl = video.VideoUrl;
                }
            }
        }

        /// <summary>
        /// Acts only on a reaction update for the comment shown as LastComment. It copies the
        /// reaction data into a new ReactionsViewModel, then raises ShouldDisplayLastComment so the
        /// view redraws the comment.
        /// </summary>
        private async void OnUpdateCommentReactionDone(UpdateCommentReactionDone message)
        {
            if (LastComment == null)
            {
                return;
            }

            var lastCommentId = LastComment.CommentPost.Id;
            if (message?.Comment == null || message.Comment.CommentPost.Id != lastCommentId)
            {
                return;
            }

            LastComment.Reactions = new ReactionsViewModel
            {
                Parent = message.Comment,
                AllReactions = message.Comment.Reactions.AllReactions,
                MyReactionType = message.Comment.Reactions.MyReactionType
            };
            await RaisePropertyChanged(() => ShouldDisplayLastComment);
        }

        /// <summary>
        /// On Android the buttons are rebuilt on every call. On other platforms they are built once
        /// and then updated with the current moblock. ShowsLikesOrLink reads the buttons'
        /// reactions, so it is raised afterwards.
        /// </summary>
        protected override async void CreateSocialActionButtonsViewModel(Guid postId)
        {
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                SocialActionButtonsViewModel = new SocialActionButtonsViewModel(
                    ThePostMoblock,
                    typeof(PostDetailV2ViewModel),
                    TrackingService.Instance.ChannelNavigationTracker,
                    this);
            }
            else if (SocialActionButtonsViewModel == null)
            {
                SocialActionButtonsViewModel = new SocialActionButtonsViewModel(
                    ThePostMoblock, 
                    typeof(PostDetailV2ViewModel)
                    , TrackingService.Instance.ChannelNavigationTracker,
                    this);
            }
            else
            {
                SocialActionButtonsViewModel.UpdatePostDatas(ThePostMoblock);
            }
            
            await base.RaisePropertyChanged(() => ShowsLikesOrLink);
        }
        
        private void OnBookmarkChanged(BookmarkPostUpdateMessage message)
        {
            if (message != null)
            {
                // Acts only on messages that carry a bookmark id. It updates both the post model's
                // bookmark id and the bound BookmarkInfos.
                if (message.BokId.HasValue)
                {
                    if (ThePostMoblock.Post?.BookmarkInfos != null)
                    {
                        ThePostMoblock.Post.BookmarkInfos.BokId = message.BokId.Value;
                    }

                    if (BookmarkInfos != null)
                    {
                        BookmarkInfos.BookmarkId = message.BokId;
                    }
                }
            }
        }
        
        /// <summary>
        /// If the Twitter share plugin is on and the target is Twitter, only the share mode is
        /// updated on the local post. Otherwise the post is fetched again. Either way the social
        /// buttons are refreshed to show that the post was shared.
        /// </summary>
        private async void OnShareDone(ShareDoneMessage message)
        {
            if (EltariaApp.Instance.CurrentCompanyParameters.EnableTwitterSharePlugin &&
                message.TargetNetworkType == SocialNetworkNameSdo.HardCoded1Twitter)
            {
                ThePostMoblock.Post.SetPostShareMode(message.TargetNetworkType, message.ScheduleInfos, message.ShareMode);
            }
            else
            {
                var thePost = await PostService.Instance.GetByIdAsync(message.PostId, CancellationToken.None, true);
                ThePostMoblock.Post = thePost;
            }
            PostHasSocialActions = true;
            CreateSocialActionButtonsViewModel(message.PostId);
        }

        /// <summary>
        /// Handles a new comment. If the last comment was just updated through
        /// UpdateLastCommentMessage, this one comment message does not overwrite it, and the flag
        /// is cleared so the next one does. The post is then fetched again to update the counts,
        /// the buttons are rebuilt, and the cached detail is refreshed. Errors are logged.
        /// </summary>
        private async void OnCommentDone(CommentDoneMessage message)
        {
            try
            {
                if (message == null)
                    return;

                if (message.Comment?.CommentPost != null && !LastCommentWasRemoved)
                {
                    LastComment = message.Comment;
                    ShouldDisplayLastComment = true;
                }

                if (LastCommentWasRemoved)
                {
                    LastCommentWasRemoved = false;
                }
                
                var thePost = await PostService.Instance.GetByIdAsync(message.PostId, CancellationToken.None);
                if (thePost != null)
                {
                    ThePostMoblock.Post = thePost;
                    CommentsNumber = message.CommentNumber;
                    await base.RaisePropertyChanged(() => ShouldDisplaySeeMoreComments);
                    await base.RaisePropertyChanged(() => SeeMoreCommentsTxt);
                    // The comment count is also written into the navigation post, so values read
                    // from Navigation match.
                    Navigation.PostMoblock.Post.CommentNumber = message.CommentNumber;    
                }
                
                CreateSocialActionButtonsViewModel(message.PostId);
                await PostService.Instance.GetDetail(ThePostMoblock.Post.Id, false, CancellationToken, true);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        private void OnShareLoading(ShareLoadingMessage message)
        {
            if (SocialActionButtonsViewModel!= null)
            {
                // Passes the share loading state on to the buttons, if they exist yet.
                SocialActionButtonsViewModel.IsShareLoading = message.IsLoading;    
            }
        }
        
        /// <summary>
        /// There are three paths. A mandatory post with its read receipt done closes with a result
        /// asking the caller to clear the must-read mark. If more than one post is stacked and
        /// closing is not forced, the current id is popped and the previous post reloads in the
        /// same screen, keeping the current channel id. Otherwise the screen closes with no result.
        /// Example: with [A, B], Close reloads A, and the next Close ends the screen.
        /// </summary>
        public override async Task Close()
        {
            try
            {
                if (Navigation.IsMandatory && ThePostMoblock.Post.IsReadReceiptDone)
                {
                    await NavigationService.Instance.Close(this,
                        new MyContentPostResult(ThePostMoblock.Post.Id, MyContentPostActionResult.None){ShouldClearMustRead = true});
                    return;
                }

                if (DetailBackStack?.Count > 1 && !ShouldCloseViewModel)
                {
                    DetailBackStack.RemoveAt(DetailBackStack.Count - 1);

                    var post = await PostService.Instance.GetByIdAsync(DetailBackStack.LastOrDefault(), CancellationToken);
                    Navigation.PostMoblock = new PostMoblockViewModel(post, Navigation.PostMoblock.ChannelId, typeof(PostDetailV2ViewModel));
                    await InitializeLogic();
                }
                else
                {
                    ShouldCloseViewModel = true;
                    await NavigationService.Instance.Close<MyContentPostResult>(this, null);
                }
            }
            catch (Exception e)
            {
                // On any failure the screen is forced closed, so the user is not stuck on a
                // half-loaded post.
                AppLogger.Instance.TrackException(e);
                ShouldCloseViewModel = true;
                await NavigationService.Instance.Close<MyContentPostResult>(this, null);
            }
        }
    }
}
