/*
 * Shares a web link or a post into chat, either into an existing room or directly with a single
 * member. Initialization builds a link preview and loads private rooms, then public rooms. It also
 * loads the member directory when private chat is enabled, running these in parallel with the
 * preview. Sending to a room joins it over SignalR, posts the message with link metadata, then
 * leaves it again; sending to a member goes through a chat share request instead. Between view
 * creation and destruction, a chat message bus subscription removes private rooms the user has
 * left. The view model also lets the user create a group, search members, page through them or
 * open a room's messages.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using MvvmCross.ViewModels;
using MvvmCross;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Members;
using Eltaria.Mobile.Core.ViewModels.Base;
using System;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.DataObject.Post;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.MvvmCrossElements;
using System.Collections.Generic;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.DataObject.Push.Payload.Chat.Metadatas;
using reactive = System.Reactive;
using Eltaria.Mobile.Core.Messenging.Chat;
using System.Reactive.Disposables;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Messenging;
using System.Linq.Expressions;
using Eltaria.DataObject.WebAPI.ApiRequests.Users;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Core.Services.Search;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Eltaria.Mobile.Common;
using Eltaria.DataObject.Common;
using Eltaria.Mobile.Core.Services.Users;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    /// <summary>
    /// Receives its Navigation through PrepareImpl, which has to run before Initialize because
    /// InitializeLogic reads Nav without a null check.
    /// </summary>
    public class ChatShareLinkViewModel : BaseViewModel<ChatShareLinkViewModel.Navigation>
    {
        /// <summary>
        /// Carries either a URL or a post, and each constructor sets only one of them, so the other
        /// stays null. InitializeLogic uses the URL when it is not null or whitespace, and falls
        /// back to the post otherwise.
        /// </summary>
        public class Navigation
        {
            public Navigation(string url)
            {
                Url = url;
            }

            public Navigation(EltariaPostSdo post)
            {
                Post = post;
            }

            public string Url { get; }
            public EltariaPostSdo Post { get; set; }
        }

        /// <summary>
        /// Makes the protected RaisePropertyChanged callable from outside; DoCreateNewGroup uses it
        /// to re-announce PrivateRooms on iOS after inserting a room.
        /// </summary>
        public Task SocRaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
            => base.RaisePropertyChanged(propertyExpression);

        /// <summary>
        /// Set to false when initialization starts and back to true in a finally block, so it ends
        /// up true even when loading fails.
        /// </summary>
        private bool _hasLoaded;
        private bool _thereAreNoRooms;
        private bool _noMembers;
        private bool _isLoadingMembers;
        private bool _isLoadingPreview;
        private bool _isLoadingNextMembers;
        /// <summary>
        /// The three request objects are kept as state rather than rebuilt, because
        /// DoLoadNextMembers changes Page on the members request in place before fetching the next
        /// page.
        /// </summary>
        private MembersListRequest _currentMembersRequest;
        private GetRoomsRequest _currentPrivateRoomsRequest;
        private GetRoomsRequest _currentPublicRoomsRequest;
        private LinkPreviewViewModel _linkPreviewViewModel;
        /// <summary>
        /// Paging info from the last successful response. DoSearchUser sets the members value to
        /// null, and that makes DoLoadNextMembers stop paging.
        /// </summary>
        private PagingItemSdo _membersPagingInfos;
        private PagingItemSdo _publicRoomsPaginInfos;
        private PagingItemSdo _privateRoomsPagingInfos;
        private SocObservableCollection<ChatShareUserItemViewModel> _members;
        private SocObservableCollection<ChatShareDialogItemViewModel> _privateRooms;
        private SocObservableCollection<ChatShareDialogItemViewModel> _publicRooms;
        private string _message;

        /// <summary>
        /// Created once per view model instance. DoViewDestroy clears it instead of disposing it,
        /// so it stays usable and a later ViewCreated can subscribe again.
        /// </summary>
        private CompositeDisposable _chatMessageBusDisposable = new CompositeDisposable();

        /// <summary>
        /// Only stores the parameter; all the work that depends on it is deferred to Initialize.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize() => InitializeLogic();

        /// <summary>
        /// Subscribes after the base class has handled view creation.
        /// </summary>
        public override void ViewCreated()
        {
            base.ViewCreated();

            DoViewCreated();
        }

        /// <summary>
        /// Drops the bus subscription before the base teardown runs, so no user-left event reaches
        /// this view model after its view is gone.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            DoViewDestroy();

            base.ViewDestroy(viewFinishing);
        }

        public bool HasLoaded
        {
            get => _hasLoaded;
            set => SetProperty(ref _hasLoaded, value);
        }

        public bool ThereAreNoRooms
        {
            get => _thereAreNoRooms;
            set => SetProperty(ref _thereAreNoRooms, value);
        }

        public bool NoMembers
        {
            get => _noMembers;
            set => SetProperty(ref _noMembers, value);
        }

        public bool IsLoadingMembers
        {
            get => _isLoadingMembers;
            set => SetProperty(ref _isLoadingMembers, value);
        }

        public bool IsLoadingPreview
        {
            get => _isLoadingPreview;
            set => SetProperty(ref _isLoadingPreview, value);
        }

        public bool IsLoadingNextMembers
        {
            get => _isLoadingNextMembers;
            set => SetProperty(ref _isLoadingNextMembers, value);
        }

        public MembersListRequest CurrentMembersRequest
        {
            get => _currentMembersRequest;
            set => SetProperty(ref _currentMembersRequest, value);
        }

        public GetRoomsRequest CurrentPrivateRoomsRequest
        {
            get => _currentPrivateRoomsRequest;
            set => SetProperty(ref _currentPrivateRoomsRequest, value);
        }

        public GetRoomsRequest CurrentPublicRoomsRequest
        {
            get => _currentPublicRoomsRequest;
            set => SetProperty(ref _currentPublicRoomsRequest, value);
        }

        public LinkPreviewViewModel LinkPreviewViewModel
        {
            get => _linkPreviewViewModel;
            set => SetProperty(ref _linkPreviewViewModel, value);
        }

        public PagingItemSdo MembersPagingInfos
        {
            get => _membersPagingInfos;
            set => SetProperty(ref _membersPagingInfos, value);
        }

        public PagingItemSdo PublicRoomsPaginInfos
        {
            get => _publicRoomsPaginInfos;
            set => SetProperty(ref _publicRoomsPaginInfos, value);
        }

        public PagingItemSdo PrivateRoomsPagingInfos
        {
            get => _privateRoomsPagingInfos;
            set => SetProperty(ref _privateRoomsPagingInfos, value);
        }

        public SocObservableCollection<ChatShareUserItemViewModel> Members
        {
            get => _members;
            set => SetProperty(ref _members, value);
        }

        public SocObservableCollection<ChatShareDialogItemViewModel> PrivateRooms
        {
            get => _privateRooms;
            set => SetProperty(ref _privateRooms, value);
        }

        public SocObservableCollection<ChatShareDialogItemViewModel> PublicRooms
        {
            get => _publicRooms;
            set => SetProperty(ref _publicRooms, value);
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        /// <summary>
        /// Each read of a command property constructs a new MvxAsyncCommand around the same
        /// handler.
        /// </summary>
        public IMvxAsyncCommand<ChatShareDialogItemViewModel> SendLinkToRoomCommand
            => new MvxAsyncCommand<ChatShareDialogItemViewModel>(DoSendLinkToRoom);

        public IMvxAsyncCommand<ChatShareUserItemViewModel> SendLinkToUserCommand
            => new MvxAsyncCommand<ChatShareUserItemViewModel>(DoSendLinkToUser);

        public IMvxAsyncCommand CreateNewGroupCommand
            => new MvxAsyncCommand(DoCreateNewGroup);

        public IMvxAsyncCommand<string> SearchUserCommand
            => new MvxAsyncCommand<string>(DoSearchUser);

        public IMvxAsyncCommand<Guid> ShowUserProfileCommand
            => new MvxAsyncCommand<Guid>(DoShowUserProfile);

        public IMvxAsyncCommand LoadNextMembersCommand =>
            new MvxAsyncCommand(DoLoadNextMembers);

        public IMvxAsyncCommand<Guid> ShowMessagesCommand
            => new MvxAsyncCommand<Guid>(DoShowMessages);

        public Navigation Nav { get; set; }

        /// <summary>
        /// UserLeftRoomMessageReceived runs for every user-left event published while the view
        /// exists.
        /// </summary>
        private void DoViewCreated()
        {
            _chatMessageBusDisposable.Add(ChatMessageBus.Instance.UserLeftRoomObservable.Subscribe(UserLeftRoomMessageReceived));
        }

        private void DoViewDestroy()
        {
            _chatMessageBusDisposable.Clear();
        }

        /// <summary>
        /// Awaits all load tasks together, and any exception they raise is passed to
        /// ManageViewModelException.
        /// </summary>
        private async Task InitializeLogic()
        {
            try
            {
                HasLoaded = false;

                var list = new List<Task>();

                // A URL that is null, empty or whitespace sends the preview to the post
                // constructor instead.
                if (Nav.Url.IsNotNullOrWhiteSpace())
                {
                    LinkPreviewViewModel = new LinkPreviewViewModel(Nav.Url, false);
                }
                else
                {
                    LinkPreviewViewModel = new LinkPreviewViewModel(Nav.Post, false);
                }

                // Members are fetched 20 per page, sorted by last activity, starting at page 1;
                // later pages reuse this same object.
                CurrentMembersRequest = new MembersListRequest
                {
                    Count = 20,
                    Page = 1,
                    Sorting = new MembersSortValueSdo(MembersSortValueFieldSdo.LastActivity)
                };

                // Private and public rooms are requested 50 per page, and only this first page is
                // ever loaded.
                CurrentPrivateRoomsRequest = new GetRoomsRequest
                {
                    Count = 50,
                    Page = 1,
                };

                CurrentPublicRoomsRequest = new GetRoomsRequest
                {
                    Count = 50,
                    Page = 1,
                };

                // The preview, the room loads and the optional member load start before any of
                // them is awaited, so they overlap.
                list.Add(LinkPreviewViewModel.Initialize(CancellationToken));
                list.Add(LoadRooms());

                if (EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled)
                {
                    list.Add(LoadMembers());
                }
                else
                {
                    // When private chat is disabled, Members becomes an empty collection instead
                    // of staying null, so code that reads it finds a list.
                    Members = new SocObservableCollection<ChatShareUserItemViewModel>();
                }

                await Task.WhenAll(list);
            }
            catch (Exception ex) 
            {
                ManageViewModelException(ex);
            }
            finally
            {
                HasLoaded = true;
            }
        }

        /// <summary>
        /// Acts only when HasUserLeft is set. It removes the private room whose Id matches the
        /// event's RoomId, if there is one, then recomputes ThereAreNoRooms from what remains.
        /// </summary>
        private void UserLeftRoomMessageReceived(UserLeftRoomMessage message)
        {
            if (message.Result.HasUserLeft)
            {
                var room = PrivateRooms.Safe().FirstOrDefault(d => d.Id == message.Result.RoomId);
                if (room != null)
                {
                    PrivateRooms.Safe().Remove(room);
                }

                ThereAreNoRooms = !PrivateRooms.Any();
            }
        }

        /// <summary>
        /// Runs the directory call on a thread-pool thread and builds the list from the returned
        /// page without the current user. For example, a page of 20 that includes the current user
        /// yields 19 items.
        /// </summary>
        public async Task LoadMembers()
        {
            try
            {
                IsLoadingMembers = true;

                var result = await Task.Run(() => MembersDirectoryService.Instance.MembersList(CancellationToken, CurrentMembersRequest));

                // On failure, Members is replaced by an empty collection and the paging info is
                // left untouched.
                if (result.IsSuccess())
                {
                    var memberViewModels = result.PaginatedList.Safe().Where(m => m.Id != EltariaApp.Instance.CurrentUserProfile.User.Id)
                        .ToChatShareUserItemViewModels(true);

                    Members = new SocObservableCollection<ChatShareUserItemViewModel>(memberViewModels);
                    MembersPagingInfos = result.PagingInfos;
                }
                else
                {
                    Members = new SocObservableCollection<ChatShareUserItemViewModel>();
                }

                // Computed after either branch, so a failed load also reports no members.
                NoMembers = !Members.Any();
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                // Reset in finally, so the loading indicator clears even when the call throws.
                IsLoadingMembers = false;
            }
        }

        /// <summary>
        /// Private rooms must finish loading before public rooms start, because LoadPublicRooms
        /// filters out every room already in PrivateRooms.
        /// </summary>
        private async Task LoadRooms()
        {
            await LoadPrivateRooms();
            await LoadPublicRooms();
        }

        /// <summary>
        /// Exceptions are handled here and not rethrown, so a failure does not stop LoadRooms from
        /// going on to the public rooms.
        /// </summary>
        private async Task LoadPrivateRooms()
        {
            try
            {
                var result = await Task.Run(() => ChatService.Instance.GetPrivateRooms(CancellationToken, CurrentPrivateRoomsRequest));

                if (result.IsSuccess())
                {
                    PrivateRooms = new SocObservableCollection<ChatShareDialogItemViewModel>(result.PaginatedList.Safe().ToChatSharkDialogItemViewModels());
                    PrivateRoomsPagingInfos = result.PagingInfos;
                }
                else
                {
                    PrivateRooms = new SocObservableCollection<ChatShareDialogItemViewModel>();
                }

                // ThereAreNoRooms depends only on private rooms; public rooms never change it.
                ThereAreNoRooms = !PrivateRooms.Safe().Any();
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private async Task LoadPublicRooms()
        {
            try
            {
                var result = await Task.Run(() => ChatService.Instance.GetAudienceRooms(CancellationToken, _currentPublicRoomsRequest, true));

                // A null result counts as a failure because of the null-conditional comparison.
                if (result?.Success == true)
                {
                    // Except compares rooms by Id only and also drops repeated Ids within the
                    // public list. For example, public A, B, B, C with private B gives A, C.
                    var roomViewModels = result.PaginatedList.Safe().ToChatSharkDialogItemViewModels()
                        .Except(PrivateRooms.ToList(), new GenericComparer<ChatShareDialogItemViewModel>(d => d.Id));

                    PublicRooms = new SocObservableCollection<ChatShareDialogItemViewModel>(roomViewModels);
                    PublicRoomsPaginInfos = result.PagingInfos;
                }
                else
                {
                    PublicRooms = new SocObservableCollection<ChatShareDialogItemViewModel>();
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Shows a sending state on the row, joins the room's group, sends the message, and records
        /// in MessageSent whether the send succeeded.
        /// </summary>
        private async Task DoSendLinkToRoom(ChatShareDialogItemViewModel room)
        {
            try
            {
                room.IsSendingMessage = true;

                await SignalRService.Instance.JoinRoom(room.GroupKey, room.Id, room.RoomEncryptionType);

                // Each send gets a fresh acknowledgment id. The metadata marks the message as a
                // web link and carries the preview's link, with Message as optional accompanying
                // text.
                var message = new SendChatMessageRequestSdo
                {
                    AcknowledgmentId = Guid.NewGuid(),
                    TargetedGroup = room.GroupKey,
                    TargetedGroupId = room.Id,

                    Message = Message,
                    Metadata = new Dictionary<string, object>
                    {
                        { "content_type", ChatMessageContentTypes.WebLink.ToString() }, { "message_link" , LinkPreviewViewModel.Link }
                    }
                };

                bool messageSent;
                // LeaveRoom sits in a finally block, so the room is left even if SendMessage
                // throws; the exception then reaches the outer catch.
                try
                {
                    messageSent = await SignalRService.Instance.SendMessage(message, EltariaApp.Instance.CurrentUserProfile.User.Id);
                }
                finally
                {
                    await SignalRService.Instance.LeaveRoom(room.GroupKey, room.Id, room.RoomEncryptionType);
                }

                room.MessageSent = messageSent;
            }
            catch (Exception ex)
            {
                // Failures are reported with the room id and this view model's type name as extra
                // context.
                ManageViewModelException(ex, new Dictionary<string, string>
                {
                    { "RoomId", room.Id.ToString() }, { "ViewModel", GetType().Name }
                });
            }
            finally
            {
                // Clears the sending state on success and on failure alike.
                room.IsSendingMessage = false;
            }
        }

        /// <summary>
        /// Sends the link to one member by asking the chat service to share it with that member's
        /// id, in clear text, with the same link metadata used for rooms.
        /// </summary>
        private async Task DoSendLinkToUser(ChatShareUserItemViewModel user)
        {
            try
            {
                user.IsSendingMessage = true;

                var shareLinkRequest = new ChatShareRequest
                {
                    AcknowledgementId = Guid.NewGuid(),
                    InvitedUserIds = new List<Guid> { user.Id },
                    Message = Message,
                    MessageEncryptionType = ChatMessageEncryptionTypeSdo.ClearText,
                    RoomEncryptionType = RoomEncryptionTypeSdo.ClearText,
                    Metadata = new Dictionary<string, object>
                    {
                        { "content_type", ChatMessageContentTypes.WebLink.ToString() }, { "message_link" , LinkPreviewViewModel.Link }
                    },
                };

                var result = await Task.Run(() => ChatService.Instance.Share(shareLinkRequest));

                // MessageSent mirrors IsSuccess on the share result.
                user.IsSendingMessage = false;
                user.MessageSent = result.IsSuccess();
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Opens the add-users screen with no preselected participants and waits for its result. A
        /// null result skips room creation entirely.
        /// </summary>
        private async Task DoCreateNewGroup()
        {
            try
            {
                var result = await NavigationService.Instance.Navigate<ChatAddUsersViewModel, ChatAddUsersViewModel.Navigation, ChatAddUsersViewModel.Result>(new ChatAddUsersViewModel.Navigation(new List<Guid>()), null, default);

                if (result != null)
                {
                    // The chosen encryption flag maps to end-to-end encryption, otherwise to clear
                    // text; participants are reduced to their ids.
                    var createRoomRequest = new CreateRoomRequest
                    {
                        AcknowledgmentId = Guid.NewGuid(),
                        RoomName = result.RoomName,
                        InvitedUserIds = result.Participants.Safe().Select(p => p.Id).ToList(),
                        RoomEncryptionType = result.IsEncrypted ? RoomEncryptionTypeSdo.EndToEndEncrypted : RoomEncryptionTypeSdo.ClearText
                    };

                    var response = await Task.Run(() => ChatService.Instance.CreateRoom(createRoomRequest));

                    if (response.IsSuccess())
                    {
                        // The room is inserted at the top only if no private room with the same Id
                        // is listed yet, which prevents a duplicate row.
                        if (!PrivateRooms.Any(d => d.Id == response.Room.Id))
                        {
                            PrivateRooms.Insert(0, new ChatShareDialogItemViewModel(response.Room, ImageCdnService.Instance.GetChatRoomImage(response.Room.ConversationType, response.Room.MediaShortId, response.Room.OtherParticipantId)));
                        }

                        // iOS gets an explicit PrivateRooms change notification in addition to the
                        // collection's own insert notification.
                        if (EltariaApp.Instance.CurrentDevice.IsIos)
                        {
                            await SocRaisePropertyChanged(() => PrivateRooms);
                        }

                        // Published so a listening view can scroll the list back to the new room
                        // at the top.
                        EltariaMvxMessenger.Instance.Publish(new ScrollToTopMessage(this));

                        ThereAreNoRooms = !PrivateRooms.Safe().Any();
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Replaces the member list with search results and clears the members paging info, so
        /// DoLoadNextMembers will not append directory pages to search results.
        /// </summary>
        private async Task DoSearchUser(string searchTerm)
        {
            try
            {
                var result = await SearchService.Instance.UserSearch(CancellationToken, searchTerm, 50);

                Members = new SocObservableCollection<ChatShareUserItemViewModel>(result);
                MembersPagingInfos = null;
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        private Task DoShowUserProfile(Guid userId)
            => UserProfileService.Instance.ShowUserProfile(userId);

        /// <summary>
        /// Appends the next directory page to Members. It returns early while a load is already
        /// running, when there is no paging info, when paging is off, or when NextPage is 0.
        /// </summary>
        private async Task DoLoadNextMembers()
        {
            try
            {
                if (IsLoadingNextMembers || MembersPagingInfos == null || !MembersPagingInfos.HasPaging ||
                    MembersPagingInfos.NextPage == 0)
                {
                    return;
                }

                // For example, after the first page, with NextPage at 2, the request asks for page
                // 2 and the response's paging info then points to page 3 or to 0.
                CurrentMembersRequest.Page = MembersPagingInfos.NextPage;

                IsLoadingNextMembers = true;

                var result = await Task.Run(() => MembersDirectoryService.Instance.MembersList(CancellationToken, CurrentMembersRequest));

                // On failure, nothing is appended and the paging info stays the same, so the next
                // call asks for the same page again.
                if (result.Success)
                {
                    // The current user is filtered out again, as in LoadMembers.
                    Members.AddRange(result.PaginatedList.Safe().Where(m => m.Id != EltariaApp.Instance.CurrentUserProfile.User.Id)
                        .ToChatShareUserItemViewModels(true));
                    MembersPagingInfos = result.PagingInfos;
                }

                IsLoadingNextMembers = false;
            }
            catch (Exception e)
            {
                // The flag is reset here as well, so a thrown call does not block later page
                // loads.
                IsLoadingNextMembers = false;
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// Looks the room up only among private rooms; an id with no match there returns without
        /// navigating.
        /// </summary>
        private async Task DoShowMessages(Guid roomId)
        {
            try
            {
                var room = PrivateRooms.Safe().FirstOrDefault(d => d.Id == roomId);

                if (room == null)
                {
                    return;
                }

                // Passes the room's details and this view model's type in the messages screen's
                // navigation arguments, and awaits the navigation without using its result.
                await NavigationService.Instance.Navigate<ChatMessagesViewModel, ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>(
                    new ChatMessagesViewModel.Navigation(room.ConversationType, room.Name, room.GroupKey, room.Id, 
                    room.MediaShortId, room.IsMuted, typeof(ChatShareLinkViewModel), room.RoomEncryptionType, room.OtherParticipantId), null, default);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }
    }
}
