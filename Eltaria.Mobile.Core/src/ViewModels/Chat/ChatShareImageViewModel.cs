/*
 * Drives a screen that shares one image into chat. On initialization it opens the first passed
 * media as a preview and, alongside that, loads private rooms, then public rooms, and the first
 * page of members when private chat is enabled. The image is uploaded lazily on the first send,
 * and HasUploadedImage stops later sends to other rooms or users from uploading it again. Sending
 * to a room joins it over SignalR, sends a message carrying media metadata, then leaves it.
 * Sending to a user goes through a share request to the chat service. Member paging, search, group
 * creation and navigation all read or replace the shared Members and PrivateRooms collections.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Push.Payload.Chat.Metadatas;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Members;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Search;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using System;
using Eltaria.Mobile.Common.Models.Upload;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Media;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    /// <summary>
    /// Share image in chat view model
    /// </summary>
    public class ChatShareImageViewModel : BaseViewModel<ChatShareImageViewModel.Navigation>
    {
        #region Private variables
        /// <summary>
        /// Set to true only after every initial load task has completed inside InitializeLogic
        /// without an exception reaching its outer catch.
        /// </summary>
        private bool _hasLoaded;
        /// <summary>
        /// Reflects only PrivateRooms; public rooms never change it.
        /// </summary>
        private bool _thereAreNoRooms;
        private bool _noMembers;
        private bool _isLoadingMembers;
        private bool _isLoadingPreview;

        private bool _isLoadingNextMembers;
        /// <summary>
        /// These three requests are built in InitializeLogic. DoLoadNextMembers later moves the
        /// member request's Page forward in place.
        /// </summary>
        private MembersListRequest _currentMembersRequest;
        private GetRoomsRequest _currentPrivateRoomsRequest;
        private GetRoomsRequest _currentPublicRoomsRequest;

        /// <summary>
        /// Stays null when Nav carries no media, and is assigned only once, in InitializeLogic.
        /// </summary>
        private UploadImageViewModel _imageFile;
        /// <summary>
        /// Null after a user search, which DoLoadNextMembers treats as having no further page to
        /// fetch.
        /// </summary>
        private PagingItemSdo _membersPagingInfos;
        private PagingItemSdo _publicRoomsPaginInfos;
        private PagingItemSdo _privateRoomsPagingInfos;

        private SocObservableCollection<ChatShareUserItemViewModel> _members;
        private SocObservableCollection<ChatShareDialogItemViewModel> _privateRooms;
        private SocObservableCollection<ChatShareDialogItemViewModel> _publicRooms;
        
        /// <summary>
        /// Holds the message-bus subscription added in DoViewCreated. DoViewDestroy clears it
        /// rather than disposing it, so the same instance can take a new subscription if the view
        /// is created again.
        /// </summary>
        private CompositeDisposable _chatMessageBusDisposable = new CompositeDisposable();
        
        /// <summary>
        /// Shared by every send from this screen, so one upload serves all rooms and users the
        /// image is sent to.
        /// </summary>
        private bool _hasUploadedImage;
        #endregion
        
        /// <summary>
        /// Exposes the base notification as an awaitable Task. DoCreateNewGroup uses it to
        /// re-announce PrivateRooms on iOS.
        /// </summary>
        public Task SocRaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            return base.RaisePropertyChanged<T>(propertyExpression);
        }

        /// <summary>
        /// InitializeLogic reads Nav, so it relies on this having stored the parameter first.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has loaded.
        /// </summary>
        /// <value><c>true</c> if this instance has loaded; otherwise, <c>false</c>.</value>
        public bool HasLoaded
        {
            get => _hasLoaded;
            set => SetProperty(ref _hasLoaded, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether there are no rooms.
        /// </summary>
        /// <value><c>true</c> if there are no rooms; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// The setter raises no change notification, so the preview binding sees only the value set
        /// during initialization.
        /// </summary>
        public UploadImageViewModel ImageFile
        {
            get => _imageFile;
            private set => _imageFile = value;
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

        /// <summary>
        /// Gets or sets the members.
        /// </summary>
        /// <value>The members.</value>
        public SocObservableCollection<ChatShareUserItemViewModel> Members
        {
            get => _members;
            set => SetProperty(ref _members, value);
        }

        /// <summary>
        /// Gets or sets the rooms.
        /// </summary>
        /// <value>The rooms.</value>
        public SocObservableCollection<ChatShareDialogItemViewModel> PrivateRooms
        {
            get => _privateRooms;
            set => SetProperty(ref _privateRooms, value);
        }
        
        /// <summary>
        /// Gets or sets the rooms.
        /// </summary>
        /// <value>The rooms.</value>
        public SocObservableCollection<ChatShareDialogItemViewModel> PublicRooms
        {
            get => _publicRooms;
            set => SetProperty(ref _publicRooms, value);
        }
        
        /// <summary>
        /// Unlike the SetProperty-backed properties, this raises a change notification on every
        /// assignment, even when the value is the same.
        /// </summary>
        public bool HasUploadedImage
        {
            get => _hasUploadedImage;
            private set
            {
                _hasUploadedImage = value;
                RaisePropertyChanged(() => HasUploadedImage);
            }
        }
        #region Commands

        /// <summary>
        /// Gets the send message to room command.
        /// </summary>
        /// <value>The send message command.</value>
        public IMvxAsyncCommand<ChatShareDialogItemViewModel> SendImageToRoomCommand =>
            new MvxAsyncCommand<ChatShareDialogItemViewModel>(DoSendImageToRoom);

        /// <summary>
        /// Gets the send message command.
        /// </summary>
        /// <value>The send message command.</value>
        public IMvxAsyncCommand<ChatShareUserItemViewModel> SendImageToUserCommand =>
            new MvxAsyncCommand<ChatShareUserItemViewModel>(DoSendImageToUser);

        /// <summary>
        /// Gets the create new group command.
        /// </summary>
        /// <value>The create new group command.</value>
        public IMvxAsyncCommand CreateNewGroupCommand => new MvxAsyncCommand(DoCreateNewGroup);
        
        /// <summary>
        /// Gets the search user command.
        /// </summary>
        /// <value>The search user command.</value>
        public IMvxAsyncCommand<string> SearchUserCommand => new MvxAsyncCommand<string>(DoSearchUser);
        
        /// <summary>
        /// Gets the show user profile command.
        /// </summary>
        /// <value>The show user profile command.</value>
        public IMvxAsyncCommand<Guid> ShowUserProfileCommand =>
            new MvxAsyncCommand<Guid>(DoShowUserProfile);
        
        /// <summary>
        /// Loads the next members.
        /// </summary>
        /// <returns>The next members.</returns>
        public IMvxAsyncCommand LoadNextMembersCommand => new MvxAsyncCommand(this.DoLoadNextMembers);
        
        /// <summary>
        /// Gets the show messages command.
        /// </summary>
        /// <value>The show messages command.</value>
        public IMvxAsyncCommand<Guid> ShowMessagesCommand =>
            new MvxAsyncCommand<Guid>(DoShowMessages);
        #endregion
        
        #region Parameters
        /// <summary>
        /// Gets the nav.
        /// </summary>
        /// <value>The nav.</value>
        public Navigation Nav { get; set; }

        /// <summary>
        /// Carries the media chosen for sharing. Only the first item is opened and sent.
        /// </summary>
        public class Navigation
        {
            public Navigation(IEnumerable<MediaInfos> mediaInfos)
            {
                MediaInfos = mediaInfos;
            }
            public IEnumerable<MediaInfos> MediaInfos { get; set; }
        }
        #endregion
        
        /// <summary>
        /// Returns InitializeLogic's task, so whoever awaits initialization waits for the preview
        /// and all list loads.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }
        public override void ViewCreated()
        {
            base.ViewCreated();
            
            // Subscribes only once the view exists, so room-left messages can update a list the
            // view is already showing.
            DoViewCreated();
        }

        /// <summary>
        /// Views the destroy.
        /// </summary>
        /// <param name="viewFinishing">A value indicating whether the view finishing is.</param>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Drops the subscription before the base teardown runs, so no message is handled after
            // the view is gone.
            DoViewDestroy();
            base.ViewDestroy(viewFinishing);
        }

        #region commands

        private void DoViewCreated()
        {
            // Each view creation adds one subscription. DoViewDestroy removes all of them.
            _chatMessageBusDisposable.Add(ChatMessageBus.Instance.UserLeftRoomObservable.Subscribe(UserLeftRoomMessageReceived));
        }


        private void DoViewDestroy()
        {
            _chatMessageBusDisposable.Clear();
        }

        /// <summary>
        /// Builds the initial requests, then starts the preview open and the list loads together,
        /// and flags HasLoaded once they all finish. LoadRooms and LoadMembers catch their own
        /// errors. A failure from the preview that surfaces at WhenAll reaches the outer catch
        /// instead and leaves HasLoaded false.
        /// </summary>
        private async Task InitializeLogic()
        {
            try
            {
                var loadTasks = new List<Task>();
                
                // Asks for the first page, 20 members per page. DoLoadNextMembers reuses this
                // object for later pages.
                this.CurrentMembersRequest = new MembersListRequest { Count = 20, Page = 1, Sorting = new MembersSortValueSdo(MembersSortValueFieldSdo.User, false) };
                // Private rooms use the OnlyMine filter with up to 50 per page. No later page is
                // ever requested for them.
                this.CurrentPrivateRoomsRequest = new GetRoomsRequest()
                {
                    Count = 50,
                    Page = 1,
                    Filter = RoomFilterSdo.OnlyMine
                };
                
                // Public rooms have no filter. LoadPublicRooms then removes any that already
                // appear among the private ones.
                this.CurrentPublicRoomsRequest = new GetRoomsRequest()
                {
                    Count = 50,
                    Page = 1,
                };
                
                // The null check on Nav comes first, so a missing parameter skips the preview
                // instead of failing.
                if (Nav != null && Nav.MediaInfos.Safe().Any())
                {
                    try
                    {
                        var mediaInfo = Nav.MediaInfos.FirstOrDefault();
                        this.ImageFile = new UploadImageViewModel(mediaInfo, MediaStyleSdo.Chat_Preview);
                        // The task is only collected here, so the preview opens concurrently with
                        // the list loads. This catch handles exceptions thrown while starting the
                        // open. Asynchronous failures surface at WhenAll.
                        loadTasks.Add(this.ImageFile.OpenAsync());
                    }
                    catch (Exception e)
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, global::Eltaria.Mobile.EmbeddedResources.Ugc.TxtOpenMediaErrorLabel, MvxMsgToast.ToastLength.Long);
                        AppLogger.Instance.TrackException(e, null);
                    }
                }
                // Room loading is always started. Member loading depends on the company setting
                // below.
                loadTasks.Add(LoadRooms());

                if (EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled)
                {
                    loadTasks.Add(LoadMembers());
                }
                else
                {
                    // Members still gets an empty collection so bindings see a list. NoMembers is
                    // left unchanged here.
                    this.Members = new SocObservableCollection<ChatShareUserItemViewModel>();
                }

                // Awaits the preview open and every load, whatever order they finish in.
                await Task.WhenAll(loadTasks);

                this.HasLoaded = true;
            }
            catch (Exception e)
            {
                ManageViewModelException(e, null);
            }
        }

        /// <summary>
        /// Handles the bus message for a user leaving a room. It removes the matching private room
        /// and recomputes ThereAreNoRooms. Messages where HasUserLeft is false are ignored.
        /// </summary>
        private void UserLeftRoomMessageReceived(UserLeftRoomMessage message)
        {
            if (message.Result.HasUserLeft)
            {
                // Matches on room Id. An Id not in the list changes nothing, but the empty flag is
                // still recomputed.
                var changedItem = PrivateRooms.Safe().FirstOrDefault(d => d.Id == message.Result.RoomId);
                if (changedItem != null)
                {
                    PrivateRooms.Safe().Remove(changedItem);
                }

                ThereAreNoRooms = !PrivateRooms.Safe().Any();
            }
        }

        /// <summary>
        /// Replaces Members with the first page of the directory, without the current user, and
        /// stores paging for DoLoadNextMembers. If 20 users come back and one is the signed-in
        /// user, 19 rows are shown.
        /// </summary>
        public async Task LoadMembers()
        {    
            try
            {
                this.IsLoadingMembers = true;

                // The service call runs on a worker thread via Task.Run. The result is then
                // applied back in this method.
                var membersListResponse = await Task.Run(() =>
                {
                    return MembersDirectoryService.Instance.MembersList(this.CancellationToken, this.CurrentMembersRequest);
                });

                if (membersListResponse.IsSuccess())
                {
                    var members = membersListResponse.PaginatedList.Safe().Where(m => m.Id != EltariaApp.Instance.CurrentUserProfile.User.Id);
                    // Passes HasUploadedImage to each row so it matches the current upload state
                    // of the shared image.
                    var memberViewModels = members.ToChatShareUserItemViewModels(HasUploadedImage);
                    this.Members = new SocObservableCollection<ChatShareUserItemViewModel>(memberViewModels);

                    this.MembersPagingInfos = membersListResponse.PagingInfos;
                }
                else
                {
                    // A failed response leaves an empty list and no paging update, so NoMembers
                    // becomes true.
                    this.Members = new SocObservableCollection<ChatShareUserItemViewModel>();
                }

                this.NoMembers = !this.Members.Any();
            }
            catch (Exception e)
            {
                ManageViewModelException(e, null);
            }
            finally
            {
                // Runs on success, failure and exception, so the loading indicator is always
                // cleared.
                IsLoadingMembers = false;
            }
        }

        /// <summary>
        /// Runs sequentially on purpose. LoadPublicRooms removes rooms already present in
        /// PrivateRooms, so the private list must be filled first.
        /// </summary>
        private async Task LoadRooms()
        {
            await LoadPrivateRooms();
            await LoadPublicRooms();
        }

        /// <summary>
        /// Replaces PrivateRooms with the first page and sets ThereAreNoRooms from the result.
        /// Exceptions are logged and leave the previous collection in place.
        /// </summary>
        private async Task LoadPrivateRooms()
        {
            try
            {
                var roomsResponse = await Task.Run(() =>
                {
                    return ChatService.Instance.GetPrivateRooms(this.CancellationToken, this.CurrentPrivateRoomsRequest);
                });

                if (roomsResponse.IsSuccess())
                {
                    this.PrivateRooms =
                        new SocObservableCollection<ChatShareDialogItemViewModel>(
                            roomsResponse.PaginatedList.Safe().ToChatSharkDialogItemViewModels());
                    this.PrivateRoomsPagingInfos = roomsResponse.PagingInfos;
                }
                else
                {
                    // On an unsuccessful response the list is emptied, so ThereAreNoRooms becomes
                    // true.
                    this.PrivateRooms = new SocObservableCollection<ChatShareDialogItemViewModel>();
                }
                
                this.ThereAreNoRooms = !this.PrivateRooms.Safe().Any();
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }
        
        private async Task LoadPublicRooms()
        {
            try
            {
                var roomsResponse = await Task.Run(() =>
                {
                    // Reads the backing field, which holds the same request as
                    // CurrentPublicRoomsRequest.
                    return ChatService.Instance.GetAudienceRooms(this.CancellationToken, this._currentPublicRoomsRequest, true);
                });

                // A null response is handled like a failed one and yields an empty public list.
                if (roomsResponse?.Success == true)
                {
                    // Keeps only public rooms whose Id is not among the private rooms. For
                    // example, public A, B, C with private B gives A, C. Except also returns
                    // distinct items, so two public rooms with the same Id appear only once.
                    var difference = roomsResponse.PaginatedList.Safe().ToChatSharkDialogItemViewModels().Except(PrivateRooms.ToList(), new GenericComparer<ChatShareDialogItemViewModel>(d => d.Id));
                    this.PublicRooms = new SocObservableCollection<ChatShareDialogItemViewModel>(difference);
                    this.PublicRoomsPaginInfos = roomsResponse.PagingInfos;
                }
                else
                {
                    this.PublicRooms = new SocObservableCollection<ChatShareDialogItemViewModel>();
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }
        
        /// <summary>
        /// Uploads the image if that has not yet succeeded, then joins the room, sends one media
        /// message and leaves again. The room row's sending flag spans the whole attempt and is
        /// reset in finally.
        /// </summary>
        public async Task DoSendImageToRoom(ChatShareDialogItemViewModel room)
        {
            try
            {
                room.IsSendingMessage = true;

                if (!HasUploadedImage)
                {
                    // UploadAsync's result becomes HasUploadedImage, so a failed upload is tried
                    // again on the next send.
                    this.HasUploadedImage = await this.ImageFile.UploadAsync(CancellationToken, UploadType.Chat, false);
                }
                
                if (!HasUploadedImage)
                {
                    // Returning here still runs the finally block, which clears the sending
                    // indicator.
                    return;
                }

                // Joining comes first so that the SendMessage below targets a room this connection
                // has joined.
                await SignalRService.Instance.JoinRoom(room.GroupKey, room.Id, room.RoomEncryptionType);

                // The message text is empty. The content type, media short id and image size go in
                // Metadata, using the same keys as the direct share to a user.
                var command = new SendChatMessageRequestSdo
                {
                    AcknowledgmentId = Guid.NewGuid(),
                    TargetedGroup = room.GroupKey,
                    TargetedGroupId = room.Id,
                    Message = string.Empty,
                    Metadata = new Dictionary<string, object>
                    {
                        {
                            "content_type", ChatMessageContentTypes.Media.ToString()
                        },
                        {
                            "media", ImageFile.ShortId
                        },
                        {
                            "media_height", ImageFile.MediaDescription.Attributes.Height
                        },
                        {
                            "media_width", ImageFile.MediaDescription.Attributes.Width
                        }
                    }
                };
                
                // The returned value is stored directly as the row's sent state.
                var messageSent = await SignalRService.Instance.SendMessage(command, EltariaApp.Instance.CurrentUserProfile.User.Id);
                room.MessageSent = messageSent;
                
                // Leaving is reached only if the send does not throw. On an exception the catch
                // logs the error instead.
                await SignalRService.Instance.LeaveRoom(room.GroupKey, room.Id, room.RoomEncryptionType);
            }
            catch (Exception e)
            {
                // Adds the room Id and this view model's type name to the logged exception.
                var additionnalData = new Dictionary<string, string>()
                {
                    {"RoomId", room.Id.ToString()},
                    {"ViewModel", this.GetType().Name}
                };
                ManageViewModelException(e, additionnalData);
            }
            finally
            {
                room.IsSendingMessage = false;
            }
        }

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <returns>The send message.</returns>
        /// <param name="user">User.</param>
        public async Task DoSendImageToUser(ChatShareUserItemViewModel user)
        {
            // Uploads the image once if needed, then sends a share request naming this single
            // user, with clear-text message and room encryption. The row's MessageSent reflects
            // whether the share succeeded.
            try
            {
                user.IsSendingMessage = true;

                if (!HasUploadedImage)
                {
                    // Shares the upload state with room sends, so an image already sent to a room
                    // is not uploaded again.
                    this.HasUploadedImage = await this.ImageFile.UploadAsync(CancellationToken, UploadType.Chat, false);
                }
                
                // When the upload fails, nothing is sent and the row's flags keep their current
                // values.
                if (HasUploadedImage)
                {
                    var shareRequest = new ChatShareRequest()
                    {
                        AcknowledgementId = Guid.NewGuid(),
                        InvitedUserIds = new List<Guid>() { user.Id },
                        MessageEncryptionType = ChatMessageEncryptionTypeSdo.ClearText,
                        RoomEncryptionType = RoomEncryptionTypeSdo.ClearText,
                        Message = string.Empty,
                        Metadata = new Dictionary<string, object>
                        {
                            {
                                "content_type", ChatMessageContentTypes.Media.ToString()
                            },
                            {
                                "media", ImageFile.ShortId
                            },
                            {
                                "media_height", ImageFile.MediaDescription.Attributes.Height
                            },
                            {
                                "media_width", ImageFile.MediaDescription.Attributes.Width
                            }
                        }
                    };

                    // The chat service call runs on a worker thread. The same metadata shape as a
                    // room message is sent with it.
                    var shareResponse = await Task.Run(() =>
                    {
                        return ChatService.Instance.Share(shareRequest);
                    });
                    
                    user.IsSendingMessage = false;
                    // Only the response's success is kept. The response body is not used further.
                    user.MessageSent = shareResponse.IsSuccess();
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }
        #endregion

        /// <summary>
        /// Opens the add-users screen with no preselected users and creates a room from its result.
        /// The new room goes to the top of PrivateRooms. A null result ends the method without any
        /// request.
        /// </summary>
        public async Task DoCreateNewGroup()
        {
            try
            {
                var result = await NavigationService.Instance.Navigate<ChatAddUsersViewModel, ChatAddUsersViewModel.Navigation, ChatAddUsersViewModel.Result>(new ChatAddUsersViewModel.Navigation(new List<Guid>()));
                if (result != null)
                {
                    var createRoomRequest = new CreateRoomRequest()
                    {
                        AcknowledgmentId = Guid.NewGuid(),
                        RoomName = result.RoomName,
                        InvitedUserIds = result.Participants.Safe().Select(p => p.Id).ToList()
                    };
                    var response = await Task.Run(() =>
                    {
                        return ChatService.Instance.CreateRoom(createRoomRequest);
                    });

                    if (response.IsSuccess())
                    {
                        // Checks by Id first, so a room already in the list is not added a second
                        // time.
                        if (!PrivateRooms.Any(d => d.Id == response.Room.Id))
                        {
                            // Inserting at index 0 places the new group first. The publish below
                            // asks the list to scroll there.
                            PrivateRooms.Insert(0, new ChatShareDialogItemViewModel(response.Room,
                                ImageCdnService.Instance.GetChatRoomImage(response.Room.ConversationType,
                                    response.Room.MediaShortId, response.Room.OtherParticipantId)));
                        }

                        if (EltariaApp.Instance.CurrentDevice.IsIos)
                        {
                            // On iOS a property-changed event for the whole collection is also
                            // raised after the insert.
                            await SocRaisePropertyChanged(() => PrivateRooms);
                        }

                        EltariaMvxMessenger.Instance.Publish(new ScrollToTopMessage(this));

                        // Set unconditionally, since a successful creation means at least one
                        // private room exists.
                        ThereAreNoRooms = false;
                    }
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// Replaces Members with the search results. It clears paging so that scrolling does not
        /// append directory pages to a search list. If the search throws, the assignments never run
        /// and Members keeps its previous contents.
        /// </summary>
        private async Task DoSearchUser(string searchTerm)
        {
            try
            {
                var users = await SearchService.Instance.UserSearch(CancellationToken, searchTerm);
                this.Members = new SocObservableCollection<ChatShareUserItemViewModel>(users);
                this.MembersPagingInfos = null;
            }
            catch (OperationCanceledException)
            {
                // no need to do anything
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the user profile.
        /// </summary>
        /// <returns>The user profile.</returns>
        /// <param name="userId">User unique identifier.</param>
        private Task DoShowUserProfile(Guid userId)
        {
            // Delegates straight to the user profile service with the tapped user's Id.
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        /// <summary>
        /// Appends the next directory page to Members. The guard stops re-entry while a page is
        /// loading and stops paging after a search or on the last page, where NextPage is 0.
        /// </summary>
        private async Task DoLoadNextMembers()
        {
            try
            {
                if (this.IsLoadingNextMembers || this.MembersPagingInfos == null || !this.MembersPagingInfos.HasPaging || this.MembersPagingInfos.NextPage == 0)
                {
                    return;
                }

                // Mutates the shared request in place. For example, if NextPage is 3, page 3 is
                // requested and its members are appended after the current rows.
                this.CurrentMembersRequest.Page = MembersPagingInfos.NextPage;
                
                this.IsLoadingNextMembers = true;

                var membersResponse = await Task.Run(() =>
                {
                    return MembersDirectoryService.Instance.MembersList(this.CancellationToken, this.CurrentMembersRequest);
                });

                // A failed response leaves Members and paging unchanged, so the same page can be
                // requested again on the next scroll.
                if (membersResponse.Success)
                {
                    // The same filtering as LoadMembers, so the signed-in user never appears in
                    // appended pages.
                    var members = membersResponse.PaginatedList.Safe().Where(m => m.Id != EltariaApp.Instance.CurrentUserProfile.User.Id);
                    var memberViewModels = members.ToChatShareUserItemViewModels(HasUploadedImage);
                    this.Members.AddRange(memberViewModels);

                    this.MembersPagingInfos = membersResponse.PagingInfos;
                }
                
                // Reset on both outcomes of the response. The catch resets it too, so the guard
                // never stays blocked.
                this.IsLoadingNextMembers = false;
            }
            catch (Exception e)
            {
                this.IsLoadingNextMembers = false;
                ManageViewModelException(e);
            }
        }
        
        /// <summary>
        /// Looks up the room only among private rooms. An Id from the public list, or one that is
        /// unknown, returns without navigating.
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

                // Builds the message-screen parameters from the selected room's fields, passing
                // typeof(ChatShareLinkViewModel) as given.
                var parms = new ChatMessagesViewModel.Navigation(room.ConversationType,
                    room.Name,
                    room.GroupKey,
                    room.Id,
                    room.MediaShortId,
                    room.IsMuted,
                    typeof(ChatShareLinkViewModel),
                    room.RoomEncryptionType,
                    room.OtherParticipantId);
                
                // Awaits the message screen's navigation. Its result is not used here.
                await NavigationService.Instance.Navigate<ChatMessagesViewModel, ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>(parms);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }
    }
}
