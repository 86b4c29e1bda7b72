/*
 * Drives a user profile page that shows either the signed-in user or another user chosen through
 * Navigation.UserId. PrepareImpl stores the navigation payload, then Initialize reads company and
 * profile flags from EltariaApp. It resolves which user to show into _userId, sets the visibility
 * flags that depend on it, and calls LoadData, which fetches UserDetail from UserService. The
 * commands act on that shared state: chat uses _userId, while kudos, badge, contact and
 * kudos-detail navigation read UserDetail.SectionDetailGeneral, so they rely on a completed,
 * non-null load.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Humanizer;
using MvvmCross.Commands;
using MvvmCross.Logging;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Comment;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.SocialAccount;
using Eltaria.DataObject.User.DetailPage;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Eltaria.Mobile.Client.WebServices.Badge;
using Eltaria.Mobile.Client.WebServices.Kudos;
using Eltaria.Mobile.Client.WebServices.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Rests;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Badge;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Configuration;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Badge;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.User
{
    public class UserDetailViewModel : OldBaseOAuthViewModel<UserDetailViewModel.Navigation>
    {
        /// <summary>
        /// When UserId differs from the signed-in user's id, that user's profile is shown; an equal
        /// id or a null payload shows the signed-in user's own profile.
        /// </summary>
        public class Navigation
        {
            public Guid UserId { get; set; }
        }

        #region Parameters

        private Navigation _navigation;
        /// <summary>
        /// Id of the profile being displayed, fixed in Initialize. It feeds the detail request, the
        /// chat invitation and both "not my own profile" checks.
        /// </summary>
        private Guid _userId;
        /// <summary>
        /// Null until LoadUserDetail completes, and null again when the service returns no profile.
        /// </summary>
        private UserDetailPageSdo _userDetail;
        private bool _showMenuBar;
        private bool _showKudos;
        private bool _showPoints;
        private bool _showRank;
        private bool _showBadges;
        private bool _showComments;
        private bool _showUgc;
        private bool _isMyProfile;
        private bool _profileUnavailable;
        private UserImageViewModel _userImageViewModel;
        private bool _shouldDisplaySectionBio;
        private bool _shouldDisplaySendChatMessage;
        private bool _shouldDisplaySendKudos;

        #endregion


        #region Constructor

        public UserDetailViewModel() : base(ViewLocation.UserDetail)
        {
        }

        #endregion

        #region Nested

        public UserDetailPageSdo UserDetail
        {
            get => _userDetail;
            set
            {
                _userDetail = value;
                RaisePropertyChanged(() => UserDetail);
            }
        }

        public bool ShowMenuBar
        {
            get => _showMenuBar;
            set
            {
                _showMenuBar = value;
                RaisePropertyChanged(() => ShowMenuBar);
            }
        }

        public bool ShowKudos
        {
            get => _showKudos;
            set
            {
                _showKudos = value;
                RaisePropertyChanged(() => ShowKudos);
            }
        }

        public bool ShowPoints
        {
            get => _showPoints;
            set
            {
                _showPoints = value;
                RaisePropertyChanged(() => ShowPoints);
            }
        }

        public bool ShowRank
        {
            get => _showRank;
            set
            {
                _showRank = value;
                RaisePropertyChanged(() => ShowRank);
            }
        }

        public bool ShowBadges
        {
            get => _showBadges;
            set
            {
                _showBadges = value;
                RaisePropertyChanged(() => ShowBadges);
            }
        }

        public bool ShowComments
        {
            get => _showComments;
            set
            {
                _showComments = value;
                RaisePropertyChanged(() => ShowComments);
            }
        }

        public bool ShowUgc
        {
            get => _showUgc;
            set
            {
                _showUgc = value;
                RaisePropertyChanged(() => ShowUgc);
            }
        }

        public bool IsMyProfile
        {
            get => _isMyProfile;
            set
            {
                _isMyProfile = value;
                RaisePropertyChanged(() => IsMyProfile);
            }
        }

        public bool ProfileUnavailable
        {
            get => _profileUnavailable;
            set
            {
                _profileUnavailable = value;
                RaisePropertyChanged(() => ProfileUnavailable);
            }
        }

        public string TxtUserAccountDisabledLabel => Eltaria.Mobile.EmbeddedResources.User.TxtUserAccountDisabledLabel;

        /// <summary>
        /// Built with the displayed user's id for another user and with no argument for the
        /// signed-in user, in Initialize.
        /// </summary>
        public UserImageViewModel UserImageViewModel
        {
            get => _userImageViewModel;
            set => SetProperty(ref _userImageViewModel, value);
        }

        public bool ShouldDisplaySectionBio
        {
            get => _shouldDisplaySectionBio;
            set => SetProperty(ref _shouldDisplaySectionBio, value);
        }

        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs before Initialize, which reads the stored payload; a null parameter is accepted and
        /// means the signed-in user's profile.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            _navigation = parameter;
        }

        public override async Task Initialize()
        {
            try
            {
                // The returned subscription is neither kept nor awaited, so tracking does not
                // delay loading.
                TrackingService.Instance.TrackChannel(TrackingChannelType.None).Subscribe();

                // Init Parameters

                ShowBadges = EltariaApp.Instance.CurrentCompanyParameters.IsBadgeEnabled;
                ShowComments = EltariaApp.Instance.CurrentCompanyParameters.IsCommentEnabled;
                ShowUgc = EltariaApp.Instance.CurrentUserProfile.CanSubmitContent;
                ShowKudos = EltariaApp.Instance.CurrentCompanyParameters.IsKudosEnabled;
                // Kudos does not count here: with badges and comments disabled but content
                // submission allowed, the menu bar still shows; with all three off it hides even
                // if kudos is enabled.
                ShowMenuBar = ShowBadges || ShowComments || ShowUgc;

                // Display my info or one of another user according to current user and navigation properties

                _userId = EltariaApp.Instance.CurrentUserProfile.User.Id;
                if (_navigation != null)
                {
                    if (_userId != _navigation.UserId)
                    {
                        _userId = _navigation.UserId;
                        UserImageViewModel = new UserImageViewModel(_userId);
                    }
                    else
                    {
                        IsMyProfile = true;
                        UserImageViewModel = new UserImageViewModel();
                    }
                }
                else
                {
                    IsMyProfile = true;
                    UserImageViewModel = new UserImageViewModel();
                }

                // The chat button needs both company chat switches on and a profile other than the
                // signed-in user's.
                ShouldDisplaySendChatMessage = EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled &&
                                               EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled &&
                                               EltariaApp.Instance.CurrentUserProfile.User.Id != _userId;

                // Sending kudos to oneself is excluded in the same way, by comparing against
                // _userId.
                ShouldDisplaySendKudos = EltariaApp.Instance.CurrentUserProfile.User.Id != _userId &&
                                         EltariaApp.Instance.CurrentCompanyParameters.IsKudosEnabled;

                // Load the rest of the data for this view

                await LoadData();
            }
            catch (Exception ex)
            {
                // Catches failures from the flag setup above; errors raised while loading the
                // detail are already handled inside LoadUserDetail.
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Single entry point for loading the view's data; the flag is only passed through to
        /// LoadUserDetail.
        /// </summary>
        private async Task LoadData(bool forceRefresh = false)
        {
            await LoadUserDetail(forceRefresh);
        }

        /// <summary>
        /// Fetches the profile with the view model's cancellation token and derives the rank,
        /// points and bio flags from it. A null profile or any exception marks the profile
        /// unavailable. IsBusy is cleared in finally on every path, including the early return.
        /// </summary>
        private async Task LoadUserDetail(bool forceRefresh = false)
        {
            try
            {

                IsBusy = true;

                UserDetail = await UserService.Instance.GetUserDetailAsync(_userId, CancellationToken);

                if (UserDetail == null)
                {
                    ProfileUnavailable = true;
                    IsBusy = false;
                    return;
                }

                // A negative rank is clamped to 0; when the summary or any part of the chain above
                // it is null, the lifted comparison is false and nothing changes.
                if (UserDetail?.SectionDetailGeneral?.UserSummary?.Rank < 0)
                {
                    UserDetail.SectionDetailGeneral.UserSummary.Rank = 0;
                }

                ShouldDisplaySectionBio = UserDetail != null && UserDetail.SectionBio != null && UserDetail.SectionBio.IsSectionDisplayRequired;

                // Because of the clamp, a rank of -3 becomes 0 and fails the > 0 test, so the rank
                // stays hidden; a null summary also yields false. Both the app-level switch and a
                // positive rank are required.
                ShowRank = UserDetail?.SectionDetailGeneral?.UserSummary?.Rank > 0 &&
                           EltariaApp.Instance.ShowRank;
                ShowPoints = EltariaApp.Instance.ShowPoints;

                ProfileUnavailable = false;

                // Reached only on a successful load; the null and exception paths leave IsLoading
                // as it was.
                IsLoading = false;
            }
            catch (Exception ex)
            {
                // Any failure, including a cancelled request, shows the unavailable state before
                // the shared handler runs.
                ProfileUnavailable = true;
                ManageViewModelException(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion

        #region Final Methods

        public bool ShouldDisplaySendChatMessage
        {
            get => _shouldDisplaySendChatMessage;
            set => SetProperty(ref _shouldDisplaySendChatMessage, value);
        }

        /// <summary>
        /// The bool argument selects the room type: true asks for an end-to-end encrypted room,
        /// false for clear text.
        /// </summary>
        public IMvxAsyncCommand<bool> SendChatMessageCommand => new MvxAsyncCommand<bool>(SendChatMessage);

        /// <summary>
        /// Creates a room that invites only the displayed user, tagged with a fresh acknowledgment
        /// id. It then opens the message view for that room, passing this view model's type as the
        /// origin. Errors are logged and not shown, so a failed creation leaves the user on the
        /// profile.
        /// </summary>
        public async Task SendChatMessage(bool isEncrypted)
        {
            try
            {
                var createRoomRequest = new CreateRoomRequest
                {
                    AcknowledgmentId = Guid.NewGuid(),
                    InvitedUserIds = new List<Guid>() {_userId},
                    RoomEncryptionType = isEncrypted ? RoomEncryptionTypeSdo.EndToEndEncrypted : RoomEncryptionTypeSdo.ClearText
                };

                // Runs the room creation on the thread pool. Only a RoomResponse result continues
                // to navigation; null or any other type ends the method silently.
                if (await Task.Run(() => { return ChatService.Instance.CreateRoom(createRoomRequest); }) is RoomResponse roomResponse)
                {
                    await NavigationService.Instance.Navigate<ChatMessagesViewModel,
                        ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>(
                        new ChatMessagesViewModel.Navigation(roomResponse.Room.ConversationType,
                            roomResponse.Room.Name,
                            PushGroupKeySdo.User, roomResponse.Room.Id,
                            roomResponse.Room.MediaShortId, roomResponse.Room.IsRoomMuted, typeof(UserDetailViewModel),
                            roomResponse.Room.EncryptionType, roomResponse.Room.OtherParticipantId));
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        public IMvxAsyncCommand SendKudosCommand => new MvxAsyncCommand(SendKudos);

        /// <summary>
        /// Reads UserDetail.SectionDetailGeneral without null checks, so it must only run after a
        /// successful load. It passes the displayed user's name and id to the kudos picker.
        /// </summary>
        public async Task SendKudos()
        {
            await NavigationService.Instance
                .Navigate<ViewModels.Kudos.KudosSelectionViewModel, Kudos.KudosSelectionViewModel.Navigation>(
                    new Kudos.KudosSelectionViewModel.Navigation(new Kudos.KudosUserViewModel()
                    {
                        Fullname = UserDetail.SectionDetailGeneral.DisplayName,
                        Id = UserDetail.SectionDetailGeneral.UsrId
                    }));
        }

        public IMvxAsyncCommand ShowChatRoomCreationCommand => new MvxAsyncCommand(ShowChatRoomCreation);

        /// <summary>
        /// Opens the encryption chooser and waits for its result. ClearText starts an unencrypted
        /// chat and EndToEndEncrypted an encrypted one; any other value or no result does nothing.
        /// Failures from either step are logged only.
        /// </summary>
        public async Task ShowChatRoomCreation()
        {
            try
            {
                if (await NavigationService.Instance.Navigate<UserDetailChatRoomCreationViewModel,
                        UserDetailChatRoomCreationViewModel.Navigation, UserDetailChatRoomCreationViewModel.Result>(
                        new UserDetailChatRoomCreationViewModel.Navigation()) is UserDetailChatRoomCreationViewModel.Result
                    result)
                {
                    if (result.RoomEncryptionType == RoomEncryptionTypeSdo.ClearText)
                    {
                        await SendChatMessage(false);
                    }
                    else if (result.RoomEncryptionType == RoomEncryptionTypeSdo.EndToEndEncrypted)
                    {
                        await SendChatMessage(true);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        public IMvxAsyncCommand<PostCommentDetailSdo> ShowPostCommentCommand =>
            new MvxAsyncCommand<PostCommentDetailSdo>(ShowPostComments);

        /// <summary>
        /// Opens the detail of the post a comment belongs to; comments without a post are ignored.
        /// The callback lets the post detail service drive this view's IsBusy while it works.
        /// </summary>
        private async Task ShowPostComments(PostCommentDetailSdo comment)
        {
            try
            {
                if (comment.Post != null)
                    await PostDetailService.Instance.ShowDetail(
                        PostDetailNavigation.Create(comment.Post, new BookmarkViewModel(comment.Post), null, null, null, false, false, false),
                        (isBusy) => { IsBusy = isBusy; }, false, CancellationToken);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        public IMvxCommand ShowSocialNetworkAccountCommand =>
            new MvxCommand<UserSocialAccountSdo>(ShowSocialNetworkAccount);

        /// <summary>
        /// Does nothing when the link fails the IsNotNullOrWhiteSpace check; otherwise it opens the
        /// link in the platform web browser. Exceptions are logged rather than surfaced.
        /// </summary>
        private void ShowSocialNetworkAccount(UserSocialAccountSdo socialAccount)
        {
            try
            {
                if (!socialAccount.ProfileLink.IsNotNullOrWhiteSpace())
                {
                    return;
                }

                XService.Instance.WebBrowser.ShowWebPage(socialAccount.ProfileLink);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        public IMvxAsyncCommand<MyBadgeSdo> ShowMyBadgeCommand => new MvxAsyncCommand<MyBadgeSdo>(ShowMyBadge);

        /// <summary>
        /// IsBusy is raised for the duration of the navigation. The badge detail gets the badge id
        /// and level together with the displayed user's id from UserDetail, which must therefore be
        /// loaded.
        /// </summary>
        private async Task ShowMyBadge(MyBadgeSdo badge)
        {
            IsBusy = true;

            await NavigationService.Instance.Navigate<BadgeDetailViewModel, BadgeDetailViewModel.Navigation>(
                new BadgeDetailViewModel.Navigation()
                {
                    BadgeId = badge.Id,
                    UserId = UserDetail.SectionDetailGeneral.UsrId,
                    Level = badge.Level
                });

            IsBusy = false;
        }

        public bool ShouldDisplaySendKudos
        {
            get => _shouldDisplaySendKudos;
            set => SetProperty(ref _shouldDisplaySendKudos, value);
        }

        public IMvxAsyncCommand<EltariaPostSdo> ShowPostCommand => new MvxAsyncCommand<EltariaPostSdo>(ShowPost);

        /// <summary>
        /// Same flow as ShowPostComments but for a post passed directly, with an extra trailing
        /// true argument to ShowDetail; a null post is ignored.
        /// </summary>
        private async Task ShowPost(EltariaPostSdo postSdo)
        {
            try
            {
                if (postSdo != null)
                    await PostDetailService.Instance.ShowDetail(
                        PostDetailNavigation.Create(postSdo, new BookmarkViewModel(postSdo), null, null, null, false,false, false), (isBusy) => { IsBusy = isBusy; }, false,
                        CancellationToken, true);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        public IMvxAsyncCommand ContactUserCommand => new MvxAsyncCommand(DoContactUserCommand);

        /// <summary>
        /// Dereferences UserDetail before the try block, so it needs a loaded profile. A blank
        /// email returns early; otherwise the email call gets two empty strings and the profile
        /// email as its only recipient.
        /// </summary>
        public async Task DoContactUserCommand()
        {
            
            if (string.IsNullOrWhiteSpace(UserDetail.SectionDetailGeneral.Email))
            {
                return;
            }

            try
            {
                await XService.Instance.UtilitiesClient.SendEmail("", "",
                    new List<string>() {UserDetail.SectionDetailGeneral.Email}, true);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        public IMvxAsyncCommand<AggregatedUserKudosLightSdo> GoToKudoDetailCommand =>
            new MvxAsyncCommand<AggregatedUserKudosLightSdo>(GoToKudoDetail);

        /// <summary>
        /// Passes the selected kudos entry with the displayed user's id and name from UserDetail
        /// and the image URL from UserImageViewModel, so both must be set before this runs.
        /// </summary>
        public async Task GoToKudoDetail(AggregatedUserKudosLightSdo kudo)
        {
            await NavigationService.Instance
                .Navigate<ViewModels.Kudos.KudosDetailViewModel, Kudos.KudosDetailViewModel.Navigation>(
                    new Kudos.KudosDetailViewModel.Navigation(kudo,
                        new Kudos.KudosUserViewModel()
                        {
                            Id = UserDetail.SectionDetailGeneral.UsrId,
                            Fullname = UserDetail.SectionDetailGeneral.DisplayName,
                            ImageUrl = UserImageViewModel.Url
                        }));
        }
        #endregion
    }
}
