/*
 * Lets the user pick directory members either to start a new chat room or to add them to an
 * existing one, and hands the choice back in a Result when the screen closes. Navigation supplies
 * the ids already in the room. When it supplies none, the screen is in room-creation mode, which
 * also offers an encryption toggle. Initialize builds one MembersListRequest, loads the sorting
 * criteria, then loads the first page; Search, ResetSearch and LoadNextMembers all change that
 * same request before querying the directory service. Members holds the directory results minus
 * existing participants and the current user, while Participants holds the picks, which
 * AddParticipant and RemoveParticipant change in place and then re-announce by hand.
 */
using System.Linq.Expressions;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Platform;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Members;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Members;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Chat;

/// <summary>
/// Passes itself to the sorting view model and to every item view model it builds.
/// </summary>
public class ChatAddUsersViewModel : BaseViewModel<ChatAddUsersViewModel.Navigation, ChatAddUsersViewModel.Result>,
                                        IMembersHubViewModel
{
    private bool _isEncrypted;
    private bool _shouldDisplayIsEncryptedButton;
    /// <summary>
    /// Paging state of the latest directory response. Its Total is reduced by the excluded users
    /// when no search term is set, and LoadNextMembers reads NextPage from it.
    /// </summary>
    private PagingItemSdo _membersPagingInfos;
    private MvxObservableCollection<ChatAddUserItemViewModel> _members;
    private MvxObservableCollection<ChatAddUserItemViewModel> _participants;
    private string _participantsCountLabel;
    private MembersSortingCriteriasViewModel _sortingCriteriasViewModel;
    private bool _isLoadingNext;
    private bool _noMembers;
    private bool _didResetSearch;
    /// <summary>
    /// One request object is reused for every directory query. Its Page, Count, SearchTerm and
    /// Sorting are changed in place, and this same instance is handed to the sorting view model.
    /// </summary>
    private MembersListRequest _currentMembersRequest;
    private bool _filtersMenuVisibility;
    private bool _sortingMenuVisibility;

    /// <summary>
    /// Public wrapper that returns the task of RaisePropertyChanged. The methods below await it
    /// after changing a collection in place, because in-place changes don't go through any property
    /// setter.
    /// </summary>
    public Task SocRaisePropertyChanged<T>(Expression<Func<T>> propertyExpression) =>
        RaisePropertyChanged(propertyExpression);

    /// <summary>
    /// Nav must be set here before Initialize runs, since the Participants setter and
    /// IsRoomCreation both read it.
    /// </summary>
    protected override void PrepareImpl(Navigation parameter)
    {
        Nav = parameter;
    }

    public override Task Initialize() => InitializeLogic();

    public override void ViewAppeared()
    {
        // Hides the app's bottom navigation while this screen is shown.
        this.IsBottomNavigationVisible(false);
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        // When the screen finishes while the close task is still pending, the task is cancelled.
        // Anything awaiting this screen's result then ends with a cancellation instead of waiting.
        if (viewFinishing &&
            CloseCompletionSource is { Task: { IsCompleted: false, IsFaulted: false } })
        {
            CloseCompletionSource?.TrySetCanceled();
        }

        base.ViewDestroy(viewFinishing);
    }

    public bool IsEncrypted
    {
        get => _isEncrypted;
        set
        {
            SetProperty(ref _isEncrypted, value);
            if (value)
            {
                // Turning encryption on clears the current picks. The only exception is when
                // exactly one participant is picked and the device is not iOS; on iOS the picks
                // are always cleared. Reassigning goes through the Participants setter, so the
                // count label and dependent flags are recomputed.
                Participants = Participants.Count != 1 || EltariaApp.Instance.CurrentDevice.IsIos
                    ? new MvxObservableCollection<ChatAddUserItemViewModel>()
                    : Participants;
            }

            // Runs without being awaited, so the setter may return before every member's enabled
            // state is updated.
            _ = SetUsersSelectStateAsync();
        }
    }

    public bool ShouldDisplayIsEncryptedButton
    {
        get => _shouldDisplayIsEncryptedButton;
        set
        {
            // When adding to an existing room the button is always hidden, whatever value is
            // assigned.
            if (!Nav.IsRoomCreation)
            {
                value = false;
            }

            _shouldDisplayIsEncryptedButton = value;

            // Notifies even when the value is unchanged, because it bypasses SetProperty.
            RaisePropertyChanged(() => ShouldDisplayIsEncryptedButton);
        }
    }

    /// <summary>
    /// True while the picks plus the existing room members stay below the company limit. For
    /// example, with a limit of 10 and 3 existing members: 6 picks gives 9 &lt; 10, so true; 7
    /// picks gives 10, so false.
    /// </summary>
    public bool CanAddUsers => Participants.Safe().Count() + Nav.Participants.Count() 
                                                   < EltariaApp.Instance.CurrentCompanyParameters
                                                       .FeaturesConfigurations.ChatMaxParticipantsPerRoom;


    public PagingItemSdo MembersPagingInfos
    {
        get => _membersPagingInfos;
        set => SetProperty(ref _membersPagingInfos, value);
    }

    public MvxObservableCollection<ChatAddUserItemViewModel> Members
    {
        get => _members;
        set => SetProperty(ref _members, value);
    }

    public MvxObservableCollection<ChatAddUserItemViewModel> Participants
    {
        get => _participants;
        set
        {
            SetProperty(ref _participants, value);

            // Builds text such as "5/10 " plus the localized plural label, for 2 picks and 3
            // existing members with a limit of 10. This recalculation happens only when the
            // collection is replaced; the in-place Add and Remove below repeat it themselves.
            ParticipantsCountLabel = Participants.Count + Nav.Participants.Count() + "/" +
                                     EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations
                                         .ChatMaxParticipantsPerRoom + " " +
                                     global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtNumberOfParticipantsLabelPlural;

            RaisePropertyChanged(() => ShouldDisplayParticipants);
            RaisePropertyChanged(() => Participants);
            RaisePropertyChanged(() => CanAddUsers);
            RaisePropertyChanged(() => ShouldDisplayNextLabel);
        }
    }

    public string ParticipantsCountLabel
    {
        get => _participantsCountLabel;
        set
        {
            SetProperty(ref _participantsCountLabel, value);
            RaisePropertyChanged(() => ParticipantsCountLabel);
        }
    }

    public MembersSortingCriteriasViewModel SortingCriteriasViewModel
    {
        get => _sortingCriteriasViewModel;
        set => SetProperty(ref _sortingCriteriasViewModel, value);
    }

    /// <summary>
    /// Same condition as ShouldDisplayNextLabel: at least one member is picked.
    /// </summary>
    public bool ShouldDisplayParticipants => Participants.Safe().Any();

    public bool IsLoadingNext
    {
        get => _isLoadingNext;
        set => SetProperty(ref _isLoadingNext, value);
    }

    public bool NoMembers
    {
        get => _noMembers;
        set => SetProperty(ref _noMembers, value);
    }

    public bool DidResetSearch
    {
        get => _didResetSearch;
        set => SetProperty(ref _didResetSearch, value);
    }

    public MembersListRequest CurrentMembersRequest
    {
        get => _currentMembersRequest;
        set => SetProperty(ref _currentMembersRequest, value);
    }

    public bool ShouldDisplayNextLabel => Participants.Safe().Any();

    public bool FiltersMenuVisibility
    {
        get => _filtersMenuVisibility;
        set => SetProperty(ref _filtersMenuVisibility, value);
    }

    public bool SortingMenuVisibility
    {
        get => _sortingMenuVisibility;
        set => SetProperty(ref _sortingMenuVisibility, value);
    }


    /// <summary>
    /// Every read of a command property builds a new command object around the same method.
    /// </summary>
    public IMvxAsyncCommand CreateRoomCommand => new MvxAsyncCommand(CreateRoom);

    public IMvxAsyncCommand LoadNextMembersCommand => new MvxAsyncCommand(LoadNextMembers);

    public IMvxAsyncCommand<MemberItemViewModel> ShowUserProfileCommand => new MvxAsyncCommand<MemberItemViewModel>(ShowUserProfile);

    public IMvxAsyncCommand<MemberItemViewModel> CreateOneToOneRoomCommand => new MvxAsyncCommand<MemberItemViewModel>(
        CreateOneToOneRoom);
    

    public IMvxAsyncCommand ResetSearchCommand => new MvxAsyncCommand(ResetSearch);


    public IMvxAsyncCommand<ChatAddUserItemViewModel> RemoveParticipantCommand =>
        new MvxAsyncCommand<ChatAddUserItemViewModel>(RemoveParticipant);

    public IMvxCommand ToggleSortingMenuCommand => new MvxCommand(ToggleSortingMenu);

    public IMvxAsyncCommand<string> SearchCommand => new MvxAsyncCommand<string>(Search);




    public Navigation Nav { get; set; }

    private async Task InitializeLogic()
    {
        IsLoading = true;

        // An empty collection is assigned first, so the count label starts from the existing room
        // members only.
        Participants = new MvxObservableCollection<ChatAddUserItemViewModel>();

        try
        {
            // Starts from page 1 with 20 members per page, the same values that Search and
            // ResetSearch restore.
            CurrentMembersRequest = new MembersListRequest
            {
                Count = 20,
                Page = 1,
            };

            // Sorting must load before members, because it writes the default Sorting into
            // CurrentMembersRequest.
            await LoadSortingCriterias();

            await LoadMembers();
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }

        // This sits outside the try, so it runs even when loading failed.
        ShouldDisplayIsEncryptedButton = Nav.IsRoomCreation;
        IsLoading = false;
    }

    public async Task LoadMembers(bool foreRefresh = false)
    {
        IsLoading = true;

        // The directory call runs on a thread-pool thread. foreRefresh is passed straight through
        // to the service.
        var currentMembershipList = await Task.Run(
            () => MembersDirectoryService.Instance.MembersList(CancellationToken, CurrentMembersRequest,
                foreRefresh));

        IsLoading = false;
        // A null or unsuccessful response leaves an empty Members list.
        if (currentMembershipList?.Success == true)
        {
            // The current user is always excluded along with the existing room members. Union
            // drops the current user's id if it is already among them.
            var currentParticipantsAndCurrentUser = Nav.Participants.Safe()
                .Union(new List<Guid>() { EltariaApp.Instance.CurrentUserProfile.User.Id });
            
            var currentParticipantsAndCurrentUserList = currentParticipantsAndCurrentUser.ToList();
            var usersAlreadyInMemberList = currentMembershipList.PaginatedMembers.Safe().Select(m=>m.Item)
                .Where(m => currentParticipantsAndCurrentUserList.Contains(m.Id)).ToList();

            // Builds the visible list from the remaining results, passing along the ids picked so
            // far. This replaces the Members instance, which is what lets LoadNextMembers detect
            // that its page is out of date.
            var otherMembers = currentMembershipList.PaginatedMembers.Safe().Select(m=>m.Item).Except(usersAlreadyInMemberList).ToChatAddUserItemViewModels
                (this, Participants.Safe().Select(p => p.Member.Id));
            Members = new MvxObservableCollection<ChatAddUserItemViewModel>(otherMembers);

            // Paging is built from the request's page and size, the server total and the number of
            // items returned before filtering.
            PagingItemSdo pagingResult = new(CurrentMembersRequest.Page, CurrentMembersRequest.Count,
                currentMembershipList.PagingInfos.Total, currentMembershipList.PaginatedMembers.Safe().Select(m=>m.Item).Count());

            if (CurrentMembersRequest.SearchTerm.IsNullOrWhiteSpace())
            {
                // Without a search, the server total still counts the excluded users, so it is
                // reduced by them. For example, 50 minus 2 room members and the current user gives
                // 47. When a search term is set, the total is left as the server gives it.
                pagingResult.Total = pagingResult.Total - currentParticipantsAndCurrentUserList.Count();
            }
            
            MembersPagingInfos = pagingResult;

            /*We want to assure that there are enough members on the current page. If too few items are returned by
             the server and there are more in the paging, we call the endpoint again until there are enough results on
             the current page*/
            if (currentMembershipList.PaginatedMembers.Any() )
            {
                // Example: a full page of 20 arrives, 2 are filtered out leaving 18 (< 20), and
                // the total is 47 (> 18), so the next page is fetched. A short page means the
                // server has nothing more to give, so no further request is made.
                if (currentMembershipList.PaginatedMembers.Count() == CurrentMembersRequest.Count &&
                    Members.Count < CurrentMembersRequest.Count && 
                    pagingResult.Total > Members.Count)
                {
                    // Started without awaiting, so LoadMembers returns and sets NoMembers before
                    // the extra page arrives.
                    LoadNextMembers();
                }
            }
        }
        else
        {
            Members = new MvxObservableCollection<ChatAddUserItemViewModel>();
        }

        NoMembers = Members.Safe().Any() == false;
    }

    private async Task LoadSortingCriterias()
    {
        // Default sort is on the User field. It is applied to the request after the sorting view
        // model is built.
        var defaultSorting = new MembersSortValueSdo(MembersSortValueFieldSdo.User, false);

        var availableSortingCriterias = await Task.Run(() => 
            MembersDirectoryService.Instance.SortingCriteriasList(CancellationToken));
        
        // The criteria list may be null when the service returns no response.
        SortingCriteriasViewModel = new MembersSortingCriteriasViewModel(
            this,
            CurrentMembersRequest,
            availableSortingCriterias?.AvailableSortingCriterias,
            defaultSorting);
        
        CurrentMembersRequest.Sorting = defaultSorting;
    }

    private async Task Search(string searchTerm)
    {
        // A new search always restarts at page 1 with 20 per page, so paging from an earlier
        // search is dropped.
        DidResetSearch = false;
        CurrentMembersRequest.SearchTerm = searchTerm;
        CurrentMembersRequest.Page = 1;
        CurrentMembersRequest.Count = 20;
        
        try
        {
            IsLoading = true;
            await LoadMembers();
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
        }

        IsLoading = false;
    }

    private void ToggleSortingMenu()
    {
        // Opening the sorting menu closes the filters menu, so at most one of them is shown.
        SortingMenuVisibility = !SortingMenuVisibility;
        if (SortingMenuVisibility)
        {
            FiltersMenuVisibility = false;
        }
    }

    public async Task RemoveParticipant(ChatAddUserItemViewModel participant)
    {
        // Matches by member id rather than by reference, so a different item instance for the same
        // member still removes the stored one.
        var matchItem = Participants.Safe().FirstOrDefault(p => p.Member.Id == participant.Member.Id);

        if (matchItem is not null)
        {
            Participants.Remove(matchItem);
            ParticipantsCountLabel = Participants.Count + Nav.Participants.Count() + "/" +
                                     EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations
                                         .ChatMaxParticipantsPerRoom + " " +
                                     global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtNumberOfParticipantsLabelPlural;
            
            // Clears the selection on the item passed in, which may be a different instance from
            // the one removed.
            participant.State.IsSelected = false;
            
            // The reload is started before the notifications and awaited last, so both proceed
            // together.
            var resetSearchTask = ResetSearch();

            await SocRaisePropertyChanged(() => ShouldDisplayParticipants);
            await SocRaisePropertyChanged(() => Participants);
            await SocRaisePropertyChanged(() => CanAddUsers);
            await SocRaisePropertyChanged(() => ShouldDisplayNextLabel);
            await resetSearchTask;
        }
        

        // The encryption button is offered only while at most one member is picked, and only in
        // room-creation mode.
        if (Participants.Safe().Count > 1)
        {
            ShouldDisplayIsEncryptedButton = false;
        }
        else
        {
            ShouldDisplayIsEncryptedButton = Nav.IsRoomCreation;
        }
        
        // Re-evaluates which members can still be picked, based on the encryption flag and the new
        // pick count.
        await SetUsersSelectStateAsync();
    }

    private async Task SetUsersSelectStateAsync()
    {
        // Works on a snapshot, because Members can be replaced or extended while each item's await
        // is pending.
        foreach (var member in Members.Safe().ToList())
        {
            await member.SetIsEnabled(IsEncrypted, Participants.Safe().Count());
        }
    }

    private Task ResetSearch()
    {
        Task result = Task.CompletedTask;
        
        // Does nothing, returning a completed task, unless a search term is active. Clearing the
        // term reloads the unfiltered first page.
        if (CurrentMembersRequest.SearchTerm.IsNotNullOrWhiteSpace())
        {
            CurrentMembersRequest.SearchTerm = string.Empty;
            CurrentMembersRequest.Page = 1;
            CurrentMembersRequest.Count = 20;
            result = LoadMembers();
            // Set as soon as the reload starts, not when it finishes.
            DidResetSearch = true;
        }
        return result;
    }

    public async Task AddParticipant(ChatAddUserItemViewModel participant)
    {
        // Adding a member who is already picked (same id) changes nothing, but the checks below
        // still run.
        if (Participants.Safe().FirstOrDefault(p => p.Member.Id == participant.Member.Id) == null)
        {
            Participants.Add(participant);

            ParticipantsCountLabel = Participants.Count + Nav.Participants.Count() + "/" +
                                     EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations
                                         .ChatMaxParticipantsPerRoom + " " +
                                     global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtNumberOfParticipantsLabelPlural;

            // With encryption on, picking the first member creates the room at once and closes the
            // screen. The rest of the method is skipped.
            if (Participants.Count == 1 && IsEncrypted)
            {
                await CreateRoomCommand.ExecuteAsync();
                return;
            }
            else
            {
                var resetSearchTask = ResetSearch();

                await SocRaisePropertyChanged(() => ShouldDisplayParticipants);
                await SocRaisePropertyChanged(() => Participants);
                await SocRaisePropertyChanged(() => CanAddUsers);
                await SocRaisePropertyChanged(() => ShouldDisplayNextLabel);
                await resetSearchTask;
            }
        }

        // A second pick turns encryption off and hides its button. The IsEncrypted setter then
        // refreshes each member's enabled state.
        if (Participants.Safe().Count > 1)
        {
            ShouldDisplayIsEncryptedButton = false;
            IsEncrypted = false;
        }
        else
        {
            ShouldDisplayIsEncryptedButton = Nav.IsRoomCreation;
        }
        
        await SetUsersSelectStateAsync();
    }

    public Task CreateRoom()
    {
        // Room-creation mode returns a creation Result; otherwise the picks are returned as
        // additions to the existing room.
        return Nav.IsRoomCreation ? CreateRoomImpl() : AddUsersToRoom();
    }
    
    private Task CreateRoomImpl()
    {
        // The room name is left empty and the encryption flag is carried through.
        var result = new Result(string.Empty, Participants.Select(m => new ChatRoomParticipantSdo()
        {
            Id = m.Member.Id,
            Firstname = m.Member.Firstname,
            Lastname = m.Member.Lastname
        }), IsEncrypted);

        return NavigationService.Instance.Close(this, result, CancellationToken);
    }

    private Task AddUsersToRoom()
    {
        // The add-to-room Result sets neither RoomName nor IsEncrypted.
        var result = new Result(Participants.Select(m =>
            new ChatRoomParticipantSdo()
            {
                Id = m.Member.Id,
                Firstname = m.Member.Firstname,
                Lastname = m.Member.Lastname
            }));

        return NavigationService.Instance.Close(this, result, CancellationToken);
    }

    public async Task LoadNextMembers()
    {
        // Runs only when no next-page load is already running and the last paging info reports a
        // next page. A NextPage of 0 is treated as "no more pages".
        if (!IsLoadingNext && MembersPagingInfos != null && MembersPagingInfos.HasPaging &&
            MembersPagingInfos.NextPage != 0)
        {
            // The shared request is advanced before the call, so a later load continues from this
            // page.
            CurrentMembersRequest.Page = MembersPagingInfos.NextPage;
            IsLoadingNext = true;
            // Keeps the list this page belongs to. If a search or reset replaces Members
            // meanwhile, the fetched page is dropped.
            var members = Members;

            try
            {
                var currentMembershipList =
                    await MembersDirectoryService.Instance.MembersList(CancellationToken, CurrentMembersRequest);

                if ((currentMembershipList?.Success ?? false) && ReferenceEquals(members, Members))
                {
                    // Applies the same exclusion of room members and the current user as
                    // LoadMembers.
                    var currentParticipantsAndCurrentUser = Nav?.Participants.Safe()
                        .Union(new List<Guid>() { EltariaApp.Instance.CurrentUserProfile.User.Id });
                    
                    var currentParticipantsAndCurrentUserList = currentParticipantsAndCurrentUser.Safe().ToList();
                    
                    var usersAlreadyInMemberList = currentMembershipList.PaginatedMembers.Safe().Select(m=>m.Item)
                        .Where(m => currentParticipantsAndCurrentUserList.Contains(m.Id)).ToList();

                    var otherMembers = currentMembershipList.PaginatedMembers.Safe().Select(m=>m.Item).Except(usersAlreadyInMemberList);

                    foreach (var member in otherMembers)
                    {
                        // Items are appended one by one to the existing collection rather than
                        // replacing it, so the captured reference stays valid.
                        Members?.Add(member.ToChatAddUserItemViewModel(this, Participants.Safe().Select(p => p.Member.Id)));
                    }

                    await SocRaisePropertyChanged(() => Members);

                    // Paging is recomputed exactly as in LoadMembers, including the reduced total
                    // when there is no search.
                    PagingItemSdo pagingResult = new(CurrentMembersRequest.Page, CurrentMembersRequest.Count,
                        currentMembershipList.PagingInfos.Total,
                        currentMembershipList.PaginatedMembers.Safe().Select(m=>m.Item).Count());

                    
                    if (CurrentMembersRequest.SearchTerm.IsNullOrWhiteSpace())
                    {
                        pagingResult.Total = pagingResult.Total - currentParticipantsAndCurrentUserList.Count();
                    }
                    
                    MembersPagingInfos = pagingResult;
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }

            // Cleared even after an exception, so later page loads are not blocked.
            IsLoadingNext = false;
        }
    }

    private Task ShowUserProfile(MemberItemViewModel member)
    {
        // Opens the profile by member id only.
        return UserProfileService.Instance.ShowUserProfile(member.Member.Id);
    }

    private async Task CreateOneToOneRoom(MemberItemViewModel member)
    {
        try
        {
            // Closes with a room-creation Result named after the member's first name, holding that
            // one member as a participant who has not joined and is not the creator. This happens
            // in either mode.
            await NavigationService.Instance.Close(this, new(member.Member.Firstname,
                new List<ChatRoomParticipantSdo>()
                {
                    new()
                    {
                        Id = member.Member.Id,
                        Firstname = member.Member.Firstname,
                        Lastname = member.Member.Lastname,
                        HasJoined = false,
                        IsCreator = false
                    }
                }, IsEncrypted), CancellationToken);
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }

    /// <summary>
    /// Input to the screen: the ids already in the room, or none when a new room is being created.
    /// </summary>
    public class Navigation
    {
        public Navigation(IEnumerable<Guid> participants)
        {
            Participants = participants;
        }

        public IEnumerable<Guid> Participants { get; set; }

        /// <summary>
        /// An empty list of existing participants means a new room is being created.
        /// </summary>
        public bool IsRoomCreation => !Participants.Safe().Any();
    }

    /// <summary>
    /// Output of the screen. The constructor used decides IsRoomCreation.
    /// </summary>
    public class Result
    {
        public Result(string roomName, IEnumerable<ChatRoomParticipantSdo> participants, bool isEncrypted)
        {
            RoomName = roomName;
            Participants = participants;
            // The three-argument constructor always marks the Result as a room creation.
            IsRoomCreation = true;
            IsEncrypted = isEncrypted;
        }

        public Result(IEnumerable<ChatRoomParticipantSdo> participants)
        {
            Participants = participants;
            // RoomName stays null and IsEncrypted stays false for additions to an existing room.
            IsRoomCreation = false;
        }

        public string RoomName { get; set; }

        public IEnumerable<ChatRoomParticipantSdo> Participants { get; set; }

        public bool IsRoomCreation { get; set; }

        public bool IsEncrypted { get; set; }
    }
}
