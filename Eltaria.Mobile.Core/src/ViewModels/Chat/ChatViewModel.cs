/*
 * Drives the chat room list screen. Initialize builds a paged rooms request for 50 rooms from page
 * 1 and shows cached rooms first. It then replaces them with the server's private rooms and works
 * out the strip of available discussion groups. Once the view is created, it subscribes to SignalR
 * unread counters and chat bus events (room created, renamed, picture changed, user left). Those
 * handlers change the shared Dialogs collection in place and write it back to the room cache, and
 * the subscriptions are cleared when the view is destroyed. Commands open rooms, room creation,
 * actions and paging, then merge each navigation result back into Dialogs, where PinWeight -1
 * marks an unpinned room.
 */
using System.Reactive.Disposables;
using MvvmCross.Commands;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Chat;

public class ChatViewModel
    : BaseViewModel
{
    /// <summary>
    /// Parameterless; every service is reached through a static Instance property, and state is set
    /// up later in Initialize and ViewCreated rather than here.
    /// </summary>
    public ChatViewModel()
    {
    }

    #region members

    private bool _thereAreNoRooms;
    private PagingItemSdo _roomsPagingInfos;
    private bool _isLoadingNext;
    private string _availableDiscussionsLabel;
    private bool _shouldDisplayAvailableDiscussionGroups;
    /// <summary>
    /// One instance is sent to both GetPrivateRooms and GetAudienceRooms, so moving Page forward in
    /// DoLoadNextRooms also changes the page that later discussion-group reloads ask for.
    /// </summary>
    private GetRoomsRequest _currentRequest;
    private SocObservableCollection<ChatDialogViewModel> _dialogs;
    private SocObservableCollection<ChatDialogViewModel> _availablediscussionGroups;
    private bool _hasLoaded;
    private bool _showCreatePrivateRoomButton;
    private bool _isEditing;
    /// <summary>
    /// The two bags are kept apart so each source's subscriptions are grouped; Clear disposes the
    /// subscriptions but leaves the bag usable, so a later ViewCreated can add to it again.
    /// </summary>
    private readonly CompositeDisposable _chatMessageBusDisposable = new ();
    private readonly CompositeDisposable _signalRMessageBusDisposable = new ();

    #endregion
    
    #region Public methods

    
    public override Task Initialize()
    {
        // The returned task is the whole load sequence, so the framework waits for rooms, groups
        // and the unread badge before Initialize counts as finished.
        return InitializeLogic();
    }

    public override void ViewCreated()
    {
        base.ViewCreated();
        // Subscriptions are made only once the view exists and are removed in ViewDestroy, so bus
        // events never reach this model while no view is attached.
        DoViewCreated();
    }

    public override void ViewAppeared()
    {
        // Runs on every appearance, so the bottom navigation shows again after returning from a
        // screen that hid it.
        this.IsBottomNavigationVisible(true);
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        // Subscriptions are cleared before the base teardown so no handler runs against a view
        // being torn down.
        DoViewDestroy();
        base.ViewDestroy(viewFinishing);
    }

    #endregion

    #region Properties
    public bool ThereAreNoRooms
    {
        get => _thereAreNoRooms;
        set => SetProperty(ref _thereAreNoRooms, value);
    }


    public PagingItemSdo RoomsPagingInfos
    {
        get => _roomsPagingInfos;
        set => SetProperty(ref _roomsPagingInfos, value);
    }

    public bool IsLoadingNext
    {
        get => _isLoadingNext;
        set => SetProperty(ref _isLoadingNext, value);
    }

    public string AvailableDiscussionsLabel
    {
        get => _availableDiscussionsLabel;
        set => SetProperty(ref _availableDiscussionsLabel, value);
    }

    public bool ShouldDisplayAvailableDiscussionGroups
    {
        get => _shouldDisplayAvailableDiscussionGroups;
        set => SetProperty(ref _shouldDisplayAvailableDiscussionGroups, value);
    }

    public GetRoomsRequest CurrentRequest
    {
        get => _currentRequest;
        set => SetProperty(ref _currentRequest, value);
    }

    /// <summary>
    /// The setter has no equality check, so assigning even the same instance raises a change; code
    /// that rebuilds the list replaces the whole collection and relies on this to rebind the view.
    /// </summary>
    public SocObservableCollection<ChatDialogViewModel> Dialogs
    {
        get => _dialogs;
        set
        {
            _dialogs = value;
            RaisePropertyChanged(() => Dialogs);
        }
    }

    public SocObservableCollection<ChatDialogViewModel> AvailableDiscussionGroups
    {
        get => _availablediscussionGroups;
        // The display flag is also raised here, although its value is only recomputed at the end
        // of CheckDiscussionGroups.
        set
        {
            _availablediscussionGroups = value;
            RaisePropertyChanged(() => AvailableDiscussionGroups);
            RaisePropertyChanged(() => ShouldDisplayAvailableDiscussionGroups);
        }
    }

    public bool HasLoaded
    {
        get => _hasLoaded;
        set => SetProperty(ref _hasLoaded, value);
    }

    public bool ShowCreatePrivateRoomButton
    {
        get => _showCreatePrivateRoomButton;
        set => SetProperty(ref _showCreatePrivateRoomButton, value);
    }

    public bool IsEditing
    {
        get => _isEditing;
        set
        {
            // Notify all dialog of this page to switch between edit mode or not
            foreach (ChatDialogViewModel dialog in Dialogs.Safe().Where(d => d.IsPinned))
            {
                dialog.IsEditing = value;
            }

            SetProperty(ref _isEditing, value);
        }
    }

    #endregion
    
    #region Commands
    /// <summary>
    /// Each get builds a new command instance, so a binding holds whichever instance it read last.
    /// </summary>
    public IMvxAsyncCommand RefreshCommand =>
                            new MvxAsyncCommand(DoRefresh);

    public IMvxAsyncCommand<ChatDialogViewModel> ShowDialogMessagesCommand =>
        new MvxAsyncCommand<ChatDialogViewModel>(DoShowDialogMessages);

    public IMvxAsyncCommand ShowCreateRoomCommand =>
        new MvxAsyncCommand(DoShowCreateRoom);

    public IMvxAsyncCommand ShowJoinGroupCommand =>
                            new MvxAsyncCommand(DoShowJoinGroup);
    
    public IMvxAsyncCommand LoadNextRoomsCommand =>
                                    new MvxAsyncCommand(DoLoadNextRooms);

    public IMvxAsyncCommand<ChatDialogViewModel> ShowChatRoomActionsDialogCommand =>
        new MvxAsyncCommand<ChatDialogViewModel>(DoShowChatRoomActionsDialog);

    public IMvxAsyncCommand<ChatDialogViewModel> PinConversationCommand =>
        new MvxAsyncCommand<ChatDialogViewModel>(DoPinConversation);

    #endregion

    #region Initialization
    private async Task InitializeLogic()
    {
        CurrentRequest = new GetRoomsRequest
        {
            Count = 50,
            Page = 1
        };
        // The private room creation button follows the company parameter read once at
        // initialization; a later change in company settings is not picked up by this screen.
        ShowCreatePrivateRoomButton = EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled;
        // Rooms load on the thread pool and are awaited, so the unread count is only fetched after
        // the room list and groups have settled.
        await Task.Run(() => LoadRooms(false));
        var result = await ChatService.Instance.GetRoomMessageUnreadCount();
        // The property pattern skips both a null result and a failed one, leaving the badge
        // untouched in either case.
        if (result is { Success: true })
        {
            // The badge value is keyed by the current company Id, so the count is stored for the
            // company the user is currently viewing.
            XService.Instance.BadgeIconClient.SetChatUnreadCountBadgeValueFromApi(result, EltariaApp.Instance.CurrentCompany.Id);
        }
        // Set only after rooms and the badge step; exceptions inside LoadRooms are caught there,
        // so a failed room load still ends with HasLoaded true.
        HasLoaded = true;
    }

    private void DoViewCreated()
    {
        // SignalR unread counters go into their own bag, apart from the chat message bus
        // subscriptions below.
        _signalRMessageBusDisposable.Add(SignalRMessageBus.SignalRMessageBus.Instance.ChatRoomCounterObservable
            .Subscribe(ChatRoomCounterReceived));

        _chatMessageBusDisposable.Add(ChatMessageBus.Instance.UserLeftRoomObservable
            .Subscribe(UserLeftRoomMessageReceived));
        _chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatRoomCreatedObservable
            .Subscribe(ChatRoomCreatedMessageReceived));
        _chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatRoomNameChangedObservable
            .Subscribe(ChatRoomNameChangedMessageReceived));
        _chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatRoomPictureChangedObservable
            .Subscribe(ChatRoomPictureChangedMessageReceived));
    }
    

    private void DoViewDestroy()
    {
        _signalRMessageBusDisposable.Clear();
        _chatMessageBusDisposable.Clear();
    }
    #endregion
    #region Private methods
    /// <summary>
    /// With isRefresh false the cached rooms are shown first; a refresh keeps the current list on
    /// screen until the server answer replaces it. On failure the list stays as it was, or becomes
    /// an empty collection if it was still null.
    /// </summary>
    private async Task LoadRooms(bool isRefresh)
    {
        try
        {
            IsLoading = true;

            if (!isRefresh)
            {
                // First of all load from cache for a better user experience
                Dialogs = await ChatService.Instance.GetRoomsFromCache();
            }
            
            var privateRoomsResponse = await ChatService.Instance.GetPrivateRooms(CancellationToken, CurrentRequest);
            if(privateRoomsResponse?.Success == true)
            {
                // A successful answer replaces the whole collection, dropping the cached entries,
                // and its paging info is what DoLoadNextRooms later reads.
                Dialogs = privateRoomsResponse.PaginatedList.Safe().ToChatDialogViewModels().ToSocObservableCollection();
                RoomsPagingInfos = privateRoomsResponse.PagingInfos;
                // The fresh server list becomes the cache shown first on the next non-refresh
                // load.
                await ChatService.Instance.SaveRoomsInCache(Dialogs);
            }
            else
            {
                Dialogs ??= new SocObservableCollection<ChatDialogViewModel>();
            }

            // No joined room is forced here and the cache is allowed, so groups come from the
            // default audience-room lookup.
            await Task.Run(() => CheckDiscussionGroups(null));
 
            // Evaluated after the group step, from Dialogs only; the discussion groups do not
            // count as rooms.
            ThereAreNoRooms = !Dialogs.Any();

            IsLoading = false;
        }
        catch (Exception ex)
        {
            IsLoading = false;
            ManageViewModelException(ex);
        }
    }

    /// <summary>
    /// Fills the groups strip with at most visibleGroupsCount entries: 10 on tablet, 4 on phone.
    /// For example, on a phone with 7 groups of which 2 are joined, 5 unjoined is at least 4, so
    /// only the unjoined ones remain; 5 &gt; 4 turns on read-more, 4 are taken and a dummy is
    /// appended, giving 5 items. When dialogId is given, that group is marked joined before
    /// filtering.
    /// </summary>
    private async Task CheckDiscussionGroups(Guid? dialogId = null, bool useCache = true)
    {
        try
        {
            IsLoading = true;
            var visibleGroupsCount = EltariaApp.Instance.CurrentDevice.IsTablet ? 10 : 4;
            var discussionGroupPagedResponse = await Task.Run(() => ChatService.Instance.GetAudienceRooms(CancellationToken, CurrentRequest, useCache));
            if (discussionGroupPagedResponse?.Success == true)
            {
                var dialogs = discussionGroupPagedResponse.PaginatedList.ToChatDialogViewModels().ToList();
                // The label counts every group in the response, before filtering or trimming, so
                // it can show a larger number than the strip displays.
                AvailableDiscussionsLabel = string.Format(ChatStrings.TxtAvailableDiscussionGroupsLabel, dialogs.Count);
                if (dialogId != null)
                {
                    // Marks the group the user just joined, since a lookup made right after
                    // joining may not report it as joined yet.
                    dialogs.FirstOrDefault(g => g.Id == dialogId).HasAlreadyJoined = true;
                }

                //We wanted to display by default a specific group of conversation that we. So the priority is to visible groups where the user didn't joined
                if (dialogs.Count >= visibleGroupsCount)
                {
                    var ungoinedgroups = dialogs.Where(g => !g.HasAlreadyJoined).ToList();
                    // The just-joined group is also dropped from the unjoined candidates, so it
                    // cannot take one of the visible slots ahead of a group the user has not
                    // joined.
                    if (dialogId != null) ungoinedgroups = ungoinedgroups.Where(g => g.Id != dialogId).ToList();
                    
                    // Switching to unjoined groups only happens when they alone can fill every
                    // slot. With 5 groups of which 2 are unjoined on a phone, all 5 are kept, and
                    // ordering puts the 2 unjoined ones first.
                    if (ungoinedgroups.Count >= visibleGroupsCount)
                    {
                        dialogs = ungoinedgroups;
                    }
                }
                
                var shouldDisplayReadMoreMessage = false;
                // Decided before Take trims the list, so it reports whether more groups exist than
                // slots.
                if (dialogs.Count > visibleGroupsCount) shouldDisplayReadMoreMessage = true;
                //we display only X conversation (the first X in the list)
                dialogs = dialogs.OrderByDescending(d => !d.HasAlreadyJoined).ThenByDescending(d => d.LastMessage != null ? d.LastMessage.CreatedAt : d.CreationDate).Take(visibleGroupsCount).ToList();
                //We add a dummy dialog to have a "Read More" link at the end of the conversation, but we must make sure that there is at least 1 real Dialog as a the end remove last item
                if (shouldDisplayReadMoreMessage) dialogs.Add(new ChatDialogViewModel() { Name = "DummyDialog" });
                AvailableDiscussionGroups = new SocObservableCollection<ChatDialogViewModel>(dialogs);
            }

            // True only if at least one real group (not the dummy and with a non-empty Id) is
            // present. A failed response leaves the previous collection in place, and that
            // collection is what gets judged.
            ShouldDisplayAvailableDiscussionGroups = AvailableDiscussionGroups?.Any(d => d.Name != "DummyDialog" && d.Id != Guid.Empty) == true;
            IsLoading = false;
        }
        catch (Exception ex)
        {
            IsLoading = false;
            ManageViewModelException(ex);
        }
    }
    /// <summary>
    /// NewValue is the room's unread count. For example, 3 sets IsUpToDate false and UnreadCount 3
    /// and puts a placeholder last message stamped with the current time, while 0 marks the room
    /// read. Rooms not found in Dialogs are ignored, even if they appear in the groups strip.
    /// </summary>
    private void ChatRoomCounterReceived(Services.SignalR.Models.SignalRChatRoomCounterUpdated message)
    {
        if (message == null) return;
        var dialog = GetDialogFromCollections(message.RoomId);
        if (dialog != null)
        {
            dialog.IsUpToDate = message.NewValue == 0;
            dialog.UnreadCount = message.NewValue;
            //In case the conversation is also present in the Mygroups list
            if (dialog.ConversationType == RoomConversationTypeSdo.Group 
                && AvailableDiscussionGroups?.Any() == true)
            
            {
                var groupDialog = AvailableDiscussionGroups.FirstOrDefault(d => d.Id == message.RoomId);
                if (groupDialog != null)
                {
                    groupDialog.IsUpToDate = message.NewValue == 0;
                    groupDialog.UnreadCount = message.NewValue;
                }
            }
            
            if (!dialog.IsUpToDate)
            {
                //Normaly we receive a MessageBus with the last message, but in case we don't have it in the RoomListChanged Middleware, we set a "New Message text" to indicate to the user that it needs to be updated
                dialog.LastMessage = new ChatDialogMessageViewModel()
                {
                    Text = ChatStrings.TxtChatNewMessageLabel, CreatedAt = DateTime.Now
                };
            }
        }
    }
    
    
    /// <summary>
    /// Only an entry in Dialogs is updated; a matching entry in the groups strip keeps its old
    /// picture. The cache is saved only when a dialog matched.
    /// </summary>
    private async void ChatRoomPictureChangedMessageReceived(ChatRoomPictureChangedPayloadSdo message)
    {
        var dialog = GetDialogFromCollections(message.RoomId);
        if(dialog != null)
        {
            // replace avatar with new one
            dialog.DialogPictureUrl = ImageCdnService.Instance.GetChatRoomImage(dialog.ConversationType, message.RoomPictureShort);
            // put new avatar on cache
            await ChatService.Instance.SaveRoomsInCache(Dialogs);
        }
    }
    /// <summary>
    /// Nothing happens unless the result says the user actually left. Group data is then reloaded
    /// without the cache so the strip reflects the departure, and the cache is rewritten.
    /// </summary>
    private async void UserLeftRoomMessageReceived(Messenging.Chat.UserLeftRoomMessage message)
    {
        if (message.Result.HasUserLeft)
        {
            var dialog = GetDialogFromCollections(message.Result.RoomId);
            if(dialog != null)
            {
                Dialogs?.Remove(dialog);
                await CheckDiscussionGroups(null, false);
                await ChatService.Instance.SaveRoomsInCache(Dialogs);
            }
            ThereAreNoRooms = !Dialogs.Any();
        }
    }

    /// <summary>
    /// A local create sends an AcknowledgmentId, so a push for that room can be matched even before
    /// its real Id is known. The lookup therefore tries both the room Id and the acknowledgment Id.
    /// </summary>
    private async void ChatRoomCreatedMessageReceived(ChatRoomCreatedPayloadSdo message)
    {
        //This Servor resonse might be the start of a creating room process by the app, or received a few second before ChatRoomListChanged signalR push
        if(EltariaApp.Instance.CurrentUserProfile == null) return;
        
        var dialog = GetDialogFromCollections(message.RoomId, message.AcknowledgmentId);

        //preexisting chat from current user addition or creation
        if (dialog != null)
        {
            dialog.IsCreating = false;
            // The Id is overwritten because a dialog matched only by acknowledgment Id may not yet
            // hold the server's room Id.
            dialog.Id = message.RoomId;
        }
        else
        {
            //this is someone that checked the room option and added a private chat with the current user, we add it to the dialog list
            if(message.UserId == EltariaApp.Instance.CurrentUserProfile.User?.Id) return;

            // The pushed picture wins; without one, a CDN URL is built from the conversation type,
            // media short id and the other participant.
            var url = string.IsNullOrWhiteSpace(message.RoomPicture)
                ? ImageCdnService.Instance.GetChatRoomImage(message.ConversationType, message.MediaShortId, message.OtherParticipantId)
                : message.RoomPicture;
            
            ChatDialogViewModel dial;
            // With both the room Id and the acknowledgment Id set, the entry starts up to date and
            // carries the media short id. Otherwise it starts not up to date and has no media
            // short id.
            if (message.RoomId != Guid.Empty && message.AcknowledgmentId != Guid.Empty)
            {
                //new conversation with message , because it was created from other mobile device
                dial = new ChatDialogViewModel()
                {
                    Id = message.RoomId,
                    GroupKey = PushGroupKeySdo.ChatRoom,
                    Name = message.RoomName,
                    CreationDate = DateTime.Now,
                    DialogPictureUrl = url,
                    MediaShortId = message.MediaShortId,
                    ConversationType = message.ConversationType,
                    RoomEncryptionType = message.EncryptionType,
                    IsUpToDate = true,
                    LastMessage = message.LastMessage?.ToViewModel(message.RoomId, PushGroupKeySdo.ChatRoom, true)
                };
                PutDialogOnTop(dial);
            }
            else
            {
                //new conversation without message , because it was created from admin
                dial = new ChatDialogViewModel()
                {
                    Id = message.RoomId,
                    GroupKey = PushGroupKeySdo.ChatRoom,
                    Name = message.RoomName,
                    CreationDate = DateTime.Now,
                    ConversationType = message.ConversationType,
                    DialogPictureUrl = url,
                    RoomEncryptionType = message.EncryptionType,
                    IsUpToDate = false,
                    LastMessage = message.LastMessage?.ToViewModel(message.RoomId, PushGroupKeySdo.ChatRoom, true)
                };
                PutDialogOnTop(dial);
            }
            
            ThereAreNoRooms = !Dialogs.Any();

            // A new group is also reloaded into the strip with its Id forced to joined, bypassing
            // the cache.
            if (dial.ConversationType == RoomConversationTypeSdo.Group)
            {
                await CheckDiscussionGroups(dial.Id, false);
            }
            await ChatService.Instance.SaveRoomsInCache(Dialogs);
        }
    }

    /// <summary>
    /// The first dialog whose Id matches wins. When an acknowledgment Id is given, a dialog with
    /// that acknowledgment Id also matches; with null, only the room Id is compared. Only Dialogs
    /// is searched.
    /// </summary>
    private ChatDialogViewModel GetDialogFromCollections(Guid dialogId, Guid? aknowledgementId = null)
    {
        return Dialogs.Safe().FirstOrDefault(d=>d.Id == dialogId || (aknowledgementId!=null && d.AcknowledgmentId == aknowledgementId));
    }

    private async void ChatRoomNameChangedMessageReceived(ChatRoomNameChangedPayloadSdo message)
    {
        var dialog = GetDialogFromCollections(message.RoomId);
        if (dialog != null)
        {
            dialog.Name = message.RoomName;
        }

        // Runs even when no dialog matched, so the cache is rewritten on every rename event.
        await ChatService.Instance.SaveRoomsInCache(Dialogs);
    }

    /// <summary>
    /// When offline the command returns at once without touching the list. Otherwise it reloads
    /// from the server without first showing the cache.
    /// </summary>
    private async Task DoRefresh()
    {
        if (!ResilienceService.Instance.IsConnected)
        {
            return;
        }

        try
        {
            await LoadRooms(true);
        }
        catch (Exception ex)
        {
            IsLoading = false;
            ManageViewModelException(ex);
        }
    }

    /// <summary>
    /// Dialogs with an empty Id (the read-more dummy or rooms still being created) and taps made in
    /// edit mode are ignored. The unread count is cleared before navigating; the returned result is
    /// then merged back, and null means nothing changed.
    /// </summary>
    private async Task DoShowDialogMessages(ChatDialogViewModel dialogViewModel)
    {
        if (dialogViewModel.Id == Guid.Empty 
            || IsEditing)
            return;

        // The dialog stays up to date
        dialogViewModel.UnreadCount = 0;
        var result = await NavigationService.Instance.Navigate<ChatMessagesViewModel, ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>(
            new ChatMessagesViewModel.Navigation(dialogViewModel.ConversationType, dialogViewModel.Name, dialogViewModel.GroupKey,
                dialogViewModel.Id, dialogViewModel.MediaShortId, dialogViewModel.IsMuted, typeof(ChatViewModel), dialogViewModel.RoomEncryptionType, dialogViewModel.OtherParticipantId));

        if (result == null)
            return;

        // Looked up by the result's room Id, which can differ from the tapped dialog when the user
        // moved to another room.
        var dialog = GetDialogFromCollections(result.RoomId);

        // When user has changed the room we have to know on which one he got in
        if (result.HasUserLeft)
        {
            if (dialog is not null)
            {
                Dialogs.Safe().Remove(dialog);
            }
            return;
        }

        // When the user ended up in another room, a fresh entry for it is placed by PutDialogOnTop
        // instead of editing the tapped dialog.
        if (result.HasRoomChanged)
        {
            var dialogViewModelToDisplay = new ChatDialogViewModel
            {
                Id = result.RoomId,
                Name = result.RoomName,
                DialogPictureUrl = result.RoomPictureUrl,
                LastMessage = result.LastMessage,
                IsUpToDate = true,
                IsMuted = result.IsMuted
            };

            if (Dialogs is null)
            {
                Dialogs = new SocObservableCollection<ChatDialogViewModel>();
            }

            PutDialogOnTop(dialogViewModelToDisplay);
            return;
        }

        //Just in case the Room["chat/joinroomwithlink"] is not received from server, we try to retrieve the Dialog to avoid null Room exception

        if (dialog == null) return;

        dialog.Name = result.RoomName;
        dialog.DialogPictureUrl = result.RoomPictureUrl;
        dialog.MediaShortId = result.MediaShortId;
        UpdateLastMessage(dialog, result);
        dialog.UnreadCount = 0;
        dialog.IsUpToDate = true;
        dialog.IsMuted = result.IsMuted;
        
        //reset the room in the allGroup list if we never came back
        var dialogGroup = AvailableDiscussionGroups.Safe().FirstOrDefault(d => d.Id == dialog.Id);
        if (dialogGroup != null)
        {
            dialogGroup.UnreadCount = 0;
            dialogGroup.IsUpToDate = true;
        }
        await ChatService.Instance.SaveRoomsInCache(Dialogs);
    }
    
    /// <summary>
    /// A system message with no system type is treated as a date separator, which must not become a
    /// room's preview message.
    /// </summary>
    private bool IsDateLabelMessage(ChatDialogMessageViewModel message)
    {
        return message is { Type: ChatDialogMessageType.System, SystemMessageType: ChatSystemMessageType.None };
    }

    /// <summary>
    /// Only unpinned dialogs (PinWeight -1) are placed; others are left untouched. Without a last
    /// message, the target is the first unpinned dialog; with one, it is the first unpinned dialog
    /// whose last message is not newer. For example, unpinned times 10:05, 10:00 and 9:50 with a
    /// new 10:02 give index 1. With no target the index stays 0, the very top.
    /// </summary>
    private void PutDialogOnTop(ChatDialogViewModel dialog)
    {
        ChatDialogViewModel beforeThisDialog = null;
        
        if (dialog.PinWeight == -1)
        {
            // find the first dialog the newest one until the first pinned one
            if (dialog.LastMessage == null)
            {
                beforeThisDialog = Dialogs.FirstOrDefault(d =>
                                                        d.PinWeight == -1);
            }
            else
            {
                beforeThisDialog = Dialogs.Where(d =>
                                                    d.LastMessage != null &&
                                                    d.LastMessage.CreatedAt <= dialog.LastMessage.CreatedAt &&
                                                    d.PinWeight == -1).FirstOrDefault();
            }

            var newIndex = 0;
            if (beforeThisDialog != null)
            {
                newIndex = Dialogs.IndexOf(beforeThisDialog);
                // put before
            }

            // An entry already in the collection is moved instead of inserted, so it never appears
            // twice.
            var oldIndex = Dialogs.IndexOf(dialog);
            // dialog already exist?
            if (oldIndex >= 0)
                Dialogs.Move(oldIndex, newIndex);
            else
                Dialogs.Insert(newIndex, dialog);
        }
    }

    /// <summary>
    /// Update the last message of the dialog if needed
    /// </summary>
    private void UpdateLastMessage(ChatDialogViewModel dialog, ChatRoomDetailViewModel.Result result)
    {
        // If the dialog had no message, try to set the last message of webservice result (if exist of course)
        if (dialog.LastMessage is null)
        {
            // With no preview yet, the result's last message is taken unless it is only a date
            // label, and the dialog is then placed by its date.
            if (result.LastMessage is ChatDialogMessageViewModel lastMessageObject 
                && !IsDateLabelMessage(lastMessageObject))
            {
                dialog.LastMessage =  lastMessageObject;
                PutDialogOnTop(dialog);
                return;
            }
        }
        else
        {
            // If the dialog had a message and there was one at the opening of the chat discussion
            // then we update only if they're different
            if (result.LastMessage is not null && dialog.LastMessage.Id != result.LastMessage.Id)
            {
                result.LastMessage.SetLastMessageText();
                dialog.LastMessage = result.LastMessage;
                PutDialogOnTop(dialog);
            }
        }
    }
   
    /// <summary>
    /// The user first picks participants, and a new acknowledgment Guid is attached so the
    /// room-created push can be matched to this request. The room is created on the thread pool and
    /// its messages screen opened at once. After that screen returns, the room is merged into
    /// Dialogs: an entry the push already added is updated, otherwise one is built from the
    /// request.
    /// </summary>
    public async Task DoShowCreateRoom()
    {
        try
        {
            var result = await 
                NavigationService.Instance.Navigate<ChatAddUsersViewModel, ChatAddUsersViewModel.Navigation, ChatAddUsersViewModel.Result>(
                                                               new ChatAddUsersViewModel.Navigation(new List<Guid>()));

            if (result != null)
            {
                // set acknowledge id, added to be on the response from the signalr bus
                var createRoomRequest = new CreateRoomRequest
                {
                    AcknowledgmentId = Guid.NewGuid(),
                    RoomName = result.RoomName,
                    InvitedUserIds = result.Participants.Safe().Select(p => p.Id).ToList(),
                    RoomEncryptionType = result.IsEncrypted ? RoomEncryptionTypeSdo.EndToEndEncrypted : RoomEncryptionTypeSdo.ClearText,
                };
                var response = await Task.Run(() => ChatService.Instance.CreateRoom(createRoomRequest));


                var roomResult = 
                    await NavigationService.Instance.Navigate<ChatMessagesViewModel, ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>(
                        new ChatMessagesViewModel.Navigation(response.Room.ConversationType,
                            response.Room.Name,
                            PushGroupKeySdo.ChatRoom,
                            response.Room.Id,
                            response.Room.MediaShortId,
                            response.Room.IsRoomMuted,
                            typeof(ChatShareLinkViewModel),
                            response.Room.EncryptionType,
                            response.Room.OtherParticipantId
                            ));
                // The room-created push can arrive while the user is still inside the new room, so
                // an entry may already exist, matched by acknowledgment or room Id.
                var dialog = Dialogs.Safe().FirstOrDefault(d => d.AcknowledgmentId == createRoomRequest.AcknowledgmentId || d.Id == response.Room.Id);
                //in case signalR response was received before the http response
                if (dialog != null)
                {
                    dialog.IsCreating = false;
                    dialog.Id = response.Room.Id;
                    dialog.IsUpToDate = true;
                    // roomResult can be null, so each field keeps its current value unless the
                    // messages screen returned a new one.
                    dialog.MediaShortId = roomResult?.MediaShortId ?? dialog.MediaShortId;
                    dialog.Name = roomResult?.RoomName ?? dialog.Name;
                    dialog.IsMuted = roomResult?.IsMuted ?? dialog.IsMuted;
                    dialog.RoomEncryptionType = roomResult?.EncryptionType ?? dialog.RoomEncryptionType;
                    if (roomResult?.LastMessage != null)
                    {
                        dialog.LastMessage = roomResult?.LastMessage;
                    }

                    PutDialogOnTop(dialog);
                }
                else
                {
                    // No push entry exists, so the dialog is built from the request and filled
                    // from the HTTP response, with values from the messages screen taking
                    // precedence.
                    var dial = createRoomRequest.ToChatDialogViewModel();
                    dial.ConversationType = response.Room.ConversationType;
                    dial.RoomEncryptionType = response.Room.EncryptionType;
                    dial.MediaShortId = roomResult?.MediaShortId ?? response.Room.MediaShortId;
                    dial.OtherParticipantId = response.Room.OtherParticipantId;
                    dial.IsCreating = false;
                    dial.Name = roomResult?.RoomName ?? response.Room.Name;
                    dial.Id = response.Room.Id;
                    dial.DialogPictureUrl = ImageCdnService.Instance.GetChatRoomImage(response.Room.ConversationType, dial.MediaShortId, response.Room.OtherParticipantId);
                    dial.AcknowledgmentId = createRoomRequest.AcknowledgmentId;
                    dial.IsUpToDate = true;
                    if (roomResult?.LastMessage is ChatDialogMessageViewModel lastMessageObject)
                    {
                        dial.LastMessage = roomResult?.LastMessage;
                    }
                    PutDialogOnTop(dial);
                    // A room was just inserted, so the empty state is turned off without
                    // recounting.
                    ThereAreNoRooms = false;
                }
                await ChatService.Instance.SaveRoomsInCache(Dialogs);
            }
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }

    /// <summary>
    /// The navigation task is returned rather than awaited, so the catch only sees exceptions
    /// thrown while starting navigation, not failures inside it.
    /// </summary>
    private Task DoShowJoinGroup()
    {
        try
        {
            return NavigationService.Instance.Navigate<ChatJoinGroupViewModel>();
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }

        return Task.CompletedTask;
    }

    private async Task DoLoadNextRooms()
    {
        try
        {
            // Skipped while a page is loading, before any paging info exists, or when the server
            // reports no paging or a NextPage of 0, which means there is no further page.
            if(IsLoadingNext 
                || RoomsPagingInfos == null
                || RoomsPagingInfos.HasPaging == false
                || RoomsPagingInfos.NextPage == 0
                )
            {
                return;
            }

            // After page 1 reports NextPage 2, the request asks for page 2, and its rooms are
            // appended below the current entries in server order.
            CurrentRequest.Page = RoomsPagingInfos.NextPage;
            
            IsLoadingNext = true;
            
            var privateRoomsResponse = await ChatService.Instance.GetPrivateRooms(CancellationToken, CurrentRequest);
            if(privateRoomsResponse.Success)
            {
                foreach(var newRoom in privateRoomsResponse.PaginatedList.Safe())
                {
                    Dialogs.Add(newRoom.ToChatDialogViewModel());
                }
                // The appended rooms are neither reordered nor written to the cache; only the
                // paging info moves forward for the next call.
                RoomsPagingInfos = privateRoomsResponse.PagingInfos;
            }
            IsLoadingNext = false;
        }
        catch(Exception ex)
        {
            IsLoadingNext = false;
            ManageViewModelException(ex);
        }
    }

    /// <summary>
    /// One-to-one rooms cannot be left, and any PinWeight other than -1 counts as pinned. After the
    /// dialog returns, the mute state is copied, a left room is removed, and the pin is toggled.
    /// The list is then rebuilt in sorted order, cached, and room details are opened if asked for.
    /// </summary>
    private async Task DoShowChatRoomActionsDialog(ChatDialogViewModel chatRoom)
    {
        try
        {
            var navigationArgs = new ChatRoomActionsViewModel.Navigation
            {
                IsMuted = chatRoom.IsMuted,
                RoomId = chatRoom.Id,
                CanLeaveRoom = chatRoom.ConversationType == RoomConversationTypeSdo.OneToOne ? false : true,
                IsPinnedRoom = chatRoom.PinWeight == -1 ? false : true
            };
            ChatRoomActionsViewModel.Result result = await
                NavigationService.Instance.Navigate<ChatRoomActionsViewModel, ChatRoomActionsViewModel.Navigation, ChatRoomActionsViewModel.Result>(navigationArgs);

            if (result == null) return;

            chatRoom.IsMuted = result.IsMuted;
            if (result.HasUserLeft)
            {
                Dialogs.Safe().Remove(chatRoom);
            }

            // ShouldPinRoom acts as a toggle: an unpinned room gets weight 0 and a pinned one goes
            // back to -1.
            if (result.ShouldPinRoom && chatRoom.PinWeight == -1)
            {
                chatRoom.PinWeight = 0;
            }
            else if (result.ShouldPinRoom && chatRoom.PinWeight != -1)
            {
                chatRoom.PinWeight = -1;
            }

            //Reorder chats to move conversation down the list
            Dialogs = Dialogs.Safe().OrderByDescending(d => d.PinWeight).ThenByDescending(d => d.LastMessage != null ? d.LastMessage.CreatedAt : d.CreationDate).ToList().ToSocObservableCollection();

            await ChatService.Instance.SaveRoomsInCache(Dialogs);

            //The user want to see the Dialog details
            if (result.ShouldShowRoomDetail)
            {
                await chatRoom.ShowRoomDetailCommand.ExecuteAsync(null);
            }
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }

    private async Task DoPinConversation(ChatDialogViewModel dialogViewModel)
    {
        // Only the room Id and its current PinWeight are sent to the service; the local list is
        // not changed and the result is not read.
        await ChatService.Instance.PinAndOrderRooms(CancellationToken, dialogViewModel.Id, dialogViewModel.PinWeight);
    }
    
    /// <summary>
    /// Moves an entry by index in place; nothing is cached and no pin order is sent to the server
    /// here.
    /// </summary>
    public void SwapItems(int fromPosition, int toPosition)
    {
        Dialogs.Move(fromPosition, toPosition);
    }
    #endregion

}
