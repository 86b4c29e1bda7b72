/*
 * Drives the action sheet for one post. PrepareImpl stores the Navigation parameter, and
 * Initialize then reads the post, the parent view model and the app-wide company and user settings
 * to decide which buttons are visible and what the bookmark and block labels say. Each command
 * either navigates to another view model, copies a link, or forwards to a command on the parent
 * view model, so the archive, delete, edit and bookmark behaviour lives in the parent. PrepareImpl
 * must run before Initialize, because every step reads _nav.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;

using Microsoft.Maui.ApplicationModel.DataTransfer;

using Eltaria.DataObject.Abuse;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.ReportContentService;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.ReportContent;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Home
{
    public class MoblockActionSheetViewModel : BaseViewModel<MoblockActionSheetViewModel.Navigation>
    {
        #region Properties

        private string _bookmarkTitle;
        private string _userName;
        private string _bookmarkDesc;
        private string _blockButtonTitle;

        private bool _shouldShowReportContentButton;
        private bool _shouldShowBlockContentButton;
        private bool _shouldShowBookmarkButton;
        private bool _shouldShowShareButton;
        private bool _shouldShowCommentButton;
        private bool _shouldShowArchiveButton;
        private bool _shouldShowDeleteButton;
        private bool _shouldShowEditButton;
        private bool _shouldShowSendButton;
        private bool _shouldShowCopyButton;
        #endregion

        #region ViewModelLifeCycle
        /// <summary>
        /// Exceptions are caught inside InitializeLogic, so the task returned here does not fault
        /// for errors raised in the visibility checks.
        /// </summary>
        public override Task Initialize() => InitializeLogic();

        #endregion

        #region Commands
        /// <summary>
        /// Each getter builds a new MvxAsyncCommand on every read, so no command state such as a
        /// running flag carries over between reads.
        /// </summary>
        public IMvxAsyncCommand ShowShareLinkCommand => new MvxAsyncCommand(DoShowShareLink);
        public IMvxAsyncCommand ShowShareDialogCommand => new MvxAsyncCommand(DoShowShareDialog);
        public IMvxAsyncCommand ShowPostCommentCommand => new MvxAsyncCommand(DoShowPostComment);
        public IMvxAsyncCommand BookmarkCommand => new MvxAsyncCommand(DoBookmark);
        public IMvxAsyncCommand ReportContentCommand => new MvxAsyncCommand(DoReportContent);
        public IMvxAsyncCommand BlockContentCommand => new MvxAsyncCommand(DoBlockContent);
        public IMvxAsyncCommand ArchivePostCommand => new MvxAsyncCommand(DoArchivePost);
        public IMvxAsyncCommand DeletePostCommand => new MvxAsyncCommand(DoDeletePost);
        public IMvxAsyncCommand EditPostCommand => new MvxAsyncCommand(DoEditPost);
        public IMvxAsyncCommand CopyLinkCommand => new MvxAsyncCommand(DoCopyLink);

        #endregion

        #region Properties
        public string BookmarkTitle
        {
            get => _bookmarkTitle;
            set => SetProperty(ref _bookmarkTitle, value);
        }

        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        public string BookmarkDesc
        {
            get => _bookmarkDesc;
            set => SetProperty(ref _bookmarkDesc, value);
        }
        
        public string BlockButtonTitle
        {
            get => _blockButtonTitle;
            set => SetProperty(ref _blockButtonTitle, value);
        }
        
        public bool ShouldShowReportContentButton
        {
            get => _shouldShowReportContentButton;
            set => SetProperty(ref _shouldShowReportContentButton, value);
        }

        public bool ShouldShowBlockContentButton
        {
            get => _shouldShowBlockContentButton;
            set => SetProperty(ref _shouldShowBlockContentButton, value);
        }

        public bool ShouldShowBookmarkButton
        {
            get => _shouldShowBookmarkButton;
            set => SetProperty(ref _shouldShowBookmarkButton, value);
        }

        public bool ShouldShowShareButton
        {
            get => _shouldShowShareButton;
            set => SetProperty(ref _shouldShowShareButton, value);
        }

        public bool ShouldShowCommentButton
        {
            get => _shouldShowCommentButton;
            set => SetProperty(ref _shouldShowCommentButton, value);
        }

        public bool ShouldShowArchiveButton
        {
            get => _shouldShowArchiveButton;
            set => SetProperty(ref _shouldShowArchiveButton, value);
        }

        public bool ShouldShowDeleteButton
        {
            get => _shouldShowDeleteButton;
            set => SetProperty(ref _shouldShowDeleteButton, value);
        }

        public bool ShouldShowEditButton
        {
            get => _shouldShowEditButton;
            set => SetProperty(ref _shouldShowEditButton, value);
        }

        public bool ShouldShowSendButton
        {
            get => _shouldShowSendButton;
            set => SetProperty(ref _shouldShowSendButton, value);
        }

        public bool ShouldShowCopyButton
        {
            get => _shouldShowCopyButton;
            set => SetProperty(ref _shouldShowCopyButton, value);
        }
        
        /// <summary>
        /// Null until PrepareImpl runs; InitializeLogic and every command callback dereference it.
        /// </summary>
        private Navigation _nav { get; set; }


        #endregion

        #region Protected Methods

        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
        }

        #endregion

        #region Private Methods

        private async Task InitializeLogic()
        {
            try
            {
                // A missing parent or missing BookmarkInfos yields false, so the bookmark button
                // only appears when the parent explicitly allows bookmarking.
                this.ShouldShowBookmarkButton = _nav.ParentVm?.BookmarkInfos?.CanBeBookmarked ?? false;
                // Share and comment are never turned on in this method; archive, delete and edit
                // start hidden and only the checks below can turn them on.
                this.ShouldShowShareButton = false;
                this.ShouldShowCommentButton = false;
                this.ShouldShowArchiveButton = false;
                this.ShouldShowDeleteButton = false;
                this.ShouldShowEditButton = false;
                
                // Report needs the company flag and a post whose creator is not the current user;
                // a post with no creator id compares as different and so counts as someone else's.
                this.ShouldShowReportContentButton = EltariaApp.Instance.CurrentCompanyParameters.ReportContentEnabled && (_nav.Post?.PostSocCreatorId != EltariaApp.Instance.CurrentUserProfile.User.Id);
                // Block adds the IsUsc requirement; with no post the null-coalescing gives false,
                // so block is hidden.
                this.ShouldShowBlockContentButton = EltariaApp.Instance.CurrentCompanyParameters.BlockUserEnabled && (_nav.Post?.PostSocCreatorId != EltariaApp.Instance.CurrentUserProfile.User.Id) && (_nav.Post?.IsUsc() ?? false);

                // UserName is only filled when block is shown and the creator id is non-empty;
                // otherwise it keeps its previous value, null on first run.
                if (ShouldShowBlockContentButton)
                {
                    if (_nav.Post is { PostSocCreatorId: not null } && _nav.Post.PostSocCreatorId != Guid.Empty)
                    {
                        if (_nav.Post.PostSocCreatorId != null)
                        {
                            UserName = _nav.Post.PostSocAuthor;
                        }
                    }
                }
                // The title is formatted even when UserName is null; string.Format renders a null
                // argument as an empty string.
                BlockButtonTitle = string.Format(ReportContentStrings.TxtHideContentsButtonLabel, UserName);

                // Send needs chat enabled on the company and a post type that is set and is not
                // CurationStart.
                ShouldShowSendButton = EltariaApp.Instance.CurrentCompanyParameters is { IsChatEnabled: true } 
                                       && _nav.Post.PostSocType is not null and not PostSocTypeSdo.CurationStart;
                
                // Only an explicit true selects the remove labels; a null parent, null infos or
                // false all fall through to the add labels.
                if (_nav.ParentVm?.BookmarkInfos?.IsBookmarked == true)
                {
                    BookmarkTitle = Moblocks.TxtBookmarkRemoveActionTitle;
                    BookmarkDesc = Moblocks.TxtBookmarkRemoveActionDesc;
                }
                else
                {
                    BookmarkTitle = Moblocks.TxtBookmarkActionTitle;
                    BookmarkDesc = Moblocks.TxtBookmarkActionDesc;
                }

                // Archive needs four things: a post state that allows archiving, the company
                // privacy setting enabled, a PostDetailV2ViewModel parent, and the current user
                // being the creator or an admin. The setting is only fetched asynchronously when
                // the state check passes.
                if (_nav.Post?.State?.IsUgcListArchive() == true)
                {
                    var bottomOffeature = await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.IsUserPostArchivingEnabled);

                    if (bottomOffeature && _nav.ParentVm is PostDetailV2ViewModel)
                    {
                        if (_nav.Post?.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile?.User?.Id 
                            || EltariaApp.Instance.CurrentUserProfile.IsAdmin)
                        {
                            this.ShouldShowArchiveButton = true;;
                        }
                    }
                }

                // Delete uses the same creator-or-admin and parent checks as archive, but without
                // the privacy setting.
                if (_nav.Post?.State?.IsUgcListDelete() == true)
                {
                    if (_nav.Post?.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile?.User?.Id 
                        || EltariaApp.Instance.CurrentUserProfile.IsAdmin)
                    {
                        if (_nav.ParentVm is PostDetailV2ViewModel)
                        {
                            this.ShouldShowDeleteButton = true;
                        }
                    }
                }

                // Edit also requires the post to be IsUsc, on top of an editable state, the detail
                // parent and creator-or-admin.
                if (_nav.Post?.State?.IsEditableByPostCreator() == true
                    && (_nav.ParentVm is PostDetailV2ViewModel && _nav.Post.IsUsc()))
                {
                    if (_nav.Post?.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile?.User?.Id 
                        || EltariaApp.Instance.CurrentUserProfile.IsAdmin)
                    {
                        this.ShouldShowEditButton = true;
                    }
                }

                // Copy is set last, so an exception in any earlier step leaves it hidden.
                this.ShouldShowCopyButton = true;

            }
            catch (Exception e)
            {
                // Flags set before a failure keep their values and every later flag keeps its
                // default false.
                ManageViewModelException(e);
            }
        }

        #endregion
        
        #region CommandsCallback

        /// <summary>
        /// Does nothing when chat is disabled, the same condition the send button checks during
        /// initialization.
        /// </summary>
        private Task DoShowShareLink()
        {
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled)
                return Task.CompletedTask;
            
            return NavigationService.Instance.Navigate<ChatShareLinkViewModel, ChatShareLinkViewModel.Navigation>(new ChatShareLinkViewModel.Navigation(_nav.Post));
        }

        /// <summary>
        /// The post, origin view model type and channel id are passed through unchanged to the
        /// network chooser.
        /// </summary>
        private Task DoShowShareDialog()
        {
            return NavigationService.Instance.Navigate<SocialNetworkChooserViewModel, SocialNetworkChooserViewModel.Navigation>(new SocialNetworkChooserViewModel.Navigation(_nav.Post, _nav.ViewModelFromType, _nav.CurrentChannelId));
        }

        /// <summary>
        /// Converts the post into a moblock view model tagged with this class as origin, pairs it
        /// with a new BookmarkViewModel, and asks the detail page to open on its comments. The busy
        /// callback lets the service toggle IsBusy on this sheet while it works.
        /// </summary>
        private Task DoShowPostComment()
        {
            var navigation = PostDetailNavigation.Create(_nav.Post.ToPostMoblockViewModel(_nav.CurrentChannelId, typeof(MoblockActionSheetViewModel)),
                new BookmarkViewModel(_nav.Post), null,TrackingService.Instance.ChannelNavigationTracker,
                showCommentsOnStart: true);

            var task = PostDetailService.Instance.ShowDetail(navigation, isBusy => IsBusy = isBusy, false,
                CancellationToken);

            return task;
        }

        /// <summary>
        /// The bookmark toggle runs on the parent's BookmarkInfos, so this sheet holds no bookmark
        /// state of its own.
        /// </summary>
        private Task DoBookmark()
        {
            return _nav.ParentVm?.BookmarkInfos?.ToggleBookmarkingCommand.ExecuteAsync();
        }

        /// <summary>
        /// With no post nothing happens. A missing creator id is sent as Guid.Empty, and CanBlock
        /// reuses the visibility computed during initialization rather than rechecking settings.
        /// </summary>
        public Task DoReportContent() 
        {
            if (_nav.Post is null) return Task.CompletedTask;
            
            var navigation = new ReportContentViewModel.Navigation(AbusiveContentType.PostReaction)
            {
                PostId = _nav.Post.Id,
                UserId = _nav.Post.PostSocCreatorId ?? Guid.Empty,
                CanBlock = ShouldShowBlockContentButton
            };
            
            return NavigationService.Instance.Navigate<ReportContentViewModel, ReportContentViewModel.Navigation>(navigation);
        }

        /// <summary>
        /// Needs a post with a creator id. The UserName captured during initialization is passed to
        /// TryBlockUser, and any exception is routed to ManageViewModelException instead of
        /// escaping the command.
        /// </summary>
        public async Task DoBlockContent() 
        {
            try
            {
                if (_nav.Post is null || !_nav.Post.PostSocCreatorId.HasValue) return;
                
                bool result = await ReportContentService.Instance.TryBlockUser(CancellationToken, _nav.Post.PostSocCreatorId.Value, UserName, false);

                
                // Android doesnt close properly the bottom sheet
                if (EltariaApp.Instance.CurrentDevice.IsDroid && result)
                {
                    await Close().ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// Archive, delete and edit only forward when the parent is a PostDetailV2ViewModel, the
        /// same parent type initialization requires before showing these buttons; any other parent
        /// completes without action.
        /// </summary>
        private Task DoArchivePost()
        {
            if (_nav.ParentVm is PostDetailV2ViewModel viewModel)
            {
                return viewModel.ArchivePostCommand.ExecuteAsync();
            }
            
            return Task.CompletedTask;
        }

        private Task DoDeletePost()
        {
            if (_nav.ParentVm is PostDetailV2ViewModel viewModel)
            {
                return viewModel.DeletePostCommand.ExecuteAsync();
            }
            
            return Task.CompletedTask;
        }

        private Task DoEditPost()
        {
            if (_nav.ParentVm is PostDetailV2ViewModel viewModel)
            {
                return viewModel.EditPostCommand.ExecuteAsync();
            }
            
            return Task.CompletedTask;
        }
        

        /// <summary>
        /// The post moblock comes either from a detail parent's ThePostMoblock or from a parent
        /// that is itself a PostMoblockViewModel; with any other parent, nothing is copied and no
        /// toast is shown.
        /// </summary>
        private async Task DoCopyLink()
        {
            PostMoblockViewModel postMb = null;
            if (_nav.ParentVm is PostDetailV2ViewModel postDetail)
            {
                postMb = postDetail.ThePostMoblock;
            }
            else if (_nav.ParentVm is PostMoblockViewModel postMoblock)
            {
                postMb = postMoblock;
            }

            if (postMb is not null)
            {
                // The success toast is sent only after the clipboard write completes; an exception
                // from the write skips the toast and leaves the command.
                await Clipboard.SetTextAsync(postMb.Post.DirectPostLink);
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success,
                    ShareControl.TxtCopyInternalLinkDone,
                    MvxMsgToast.ToastLength.Long, ToastDestination.Home);
            }
        }

        #endregion
        
        /// <summary>
        /// Carries the post, the type of the view model that opened the sheet, the current channel
        /// id and the parent; initialization null-checks ParentVm before reading its bookmark data.
        /// </summary>
        public class Navigation
        {
            public EltariaPostSdo Post { get; set; }

            public Type ViewModelFromType { get; set; }
            
            public IRaiseBookmarkChangedViewModel ParentVm { get; set; }

            public Guid? CurrentChannelId { get; set; }

            public Navigation(EltariaPostSdo post, Type viewModelFromType, Guid? currentChannelId, IRaiseBookmarkChangedViewModel parentVm)
            {
                Post = post;
                ViewModelFromType = viewModelFromType;
                CurrentChannelId = currentChannelId;
                ParentVm = parentVm;
            }
        }
    }
}
