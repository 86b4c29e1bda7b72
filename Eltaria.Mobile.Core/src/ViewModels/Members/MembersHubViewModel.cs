/*
 * Runs the members directory screen: it owns the members list request, the loaded member rows, and
 * whether the filter and sorting menus are visible. Initialization creates the request, then loads
 * field settings, filters and sorting criteria in parallel, and then loads the first page. The
 * filters and sorting view models share that same request object; they edit it and call back into
 * LoadMembers. Search, refresh and paging change the request here before calling the members
 * service. LoadMembers replaces the list, while loading the next page adds to the end of it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Invitations;
using Eltaria.Mobile.Core.Services.Members;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Logger.API.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Eltaria.Mobile.Core.ViewModels.Members.Filters;

namespace Eltaria.Mobile.Core.ViewModels.Members;

/// <summary>
/// Members hub viewmodel : Contains members lists + bottom filters and sorting "popups"
/// </summary>
public class MembersHubViewModel : BaseViewModel, IMembersHubViewModel
{
    private PagingItemSdo? _membersPagingInfos;
    private ObservableCollection<MemberItemViewModel>? _members;
    private bool _isLoadingNext;
    private bool _filtersMenuVisibility;
    private bool _sortingMenuVisibility;
    private bool _noMembers;
    private MembersFiltersViewModel? _filtersViewModel;
    private List<UserDirectoryFieldSettingsSdo>? _fieldSettings;
    private MembersSortingCriteriasViewModel? _sortingCriteriasViewModel;
    private MembersListRequest? _currentMembersRequest;
    private bool _areFiltersAvailable;

    public override void ViewAppeared()
    {
        base.ViewAppeared();
        // This runs on every appearance, not only the first.
        this.IsBottomNavigationVisible();
    }

    public override Task Initialize()
    {
        return InitializeLogic();
    }

    #region Commands
    /// <summary>
    /// Members search command
    /// </summary>
    public IMvxAsyncCommand<string?> SearchCommand => new MvxAsyncCommand<string>(DoSearch);

    /// <summary>
    /// Like the other commands here, this is built anew on each read of the property.
    /// </summary>
    public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);

    public IMvxAsyncCommand ShowSendInviteCommand => new MvxAsyncCommand(DoShowSendInvite);

    public IMvxCommand ToggleMembersFiltersMenuCommand => new MvxCommand(DoToggleMembersFiltersMenu);

    public IMvxCommand ToggleSortingMenuCommand => new MvxCommand(DoToggleSortingMenu);

    public IMvxAsyncCommand LoadNextMembersCommand => new MvxAsyncCommand(DoLoadNextMembers);

    public IMvxAsyncCommand<MemberItemViewModel?> ShowUserProfileCommand => new MvxAsyncCommand<MemberItemViewModel>(DoShowUserProfile);

    #endregion

    #region Properties

    /// <summary>
    /// Paging information for members list
    /// </summary>
    public PagingItemSdo? MembersPagingInfos
    {
        get => _membersPagingInfos;
        set => SetProperty(ref _membersPagingInfos, value);
    }

    /// <summary>
    /// Current members viewmodels list
    /// </summary>
    public ObservableCollection<MemberItemViewModel>? Members
    {
        get => _members;
        set => SetProperty(ref _members, value);
    }

    /// <summary>
    /// Indicates if the next members page is currently loading
    /// </summary>
    public bool IsLoadingNext
    {
        get => _isLoadingNext;
        set => SetProperty(ref _isLoadingNext, value);
    }

    /// <summary>
    /// Indicates if filters menu is visible or not
    /// </summary>
    public bool FiltersMenuVisibility
    {
        get => _filtersMenuVisibility;
        set => SetProperty(ref _filtersMenuVisibility, value);
    }

    /// <summary>
    /// Indicates if sorting criterias menu is visible or not
    /// </summary>
    public bool SortingMenuVisibility
    {
        get => _sortingMenuVisibility;
        set => SetProperty(ref _sortingMenuVisibility, value);
    }

    /// <summary>
    /// Indicates if the current members list is empty or not
    /// </summary>
    public bool NoMembers
    {
        get => _noMembers;
        set => SetProperty(ref _noMembers, value);
    }

    /// <summary>
    /// Filters viewmodel
    /// </summary>
    public MembersFiltersViewModel? FiltersViewModel
    {
        get => _filtersViewModel;
        set => SetProperty(ref _filtersViewModel, value);
    }

    /// <summary>
    /// List of fields to display on Member viewmodels
    /// </summary>
    public List<UserDirectoryFieldSettingsSdo>? FieldSettings
    {
        get => _fieldSettings;
        set => SetProperty(ref _fieldSettings, value);
    }

    /// <summary>
    /// Sorting criterias viewmodel
    /// </summary>
    public MembersSortingCriteriasViewModel? SortingCriteriasViewModel
    {
        get => _sortingCriteriasViewModel;
        set => SetProperty(ref _sortingCriteriasViewModel, value);
    }

    /// <summary>
    /// Current members request
    /// </summary>
    public MembersListRequest? CurrentMembersRequest
    {
        get => _currentMembersRequest;
        set => SetProperty(ref _currentMembersRequest, value);
    }

    /// <summary>
    /// Indicates if filters are available and filter settings viewing is authorized
    /// </summary>
    public bool AreFiltersAvailable
    {
        get => _areFiltersAvailable;
        set => SetProperty(ref _areFiltersAvailable, value);
    }
    #endregion

    #region Methods

    private async Task InitializeLogic()
    {
        IsLoading = true;

        try
        {
            // The request must exist before the three loaders start, because the filters and
            // sorting view models are built around this same instance and write its Filters and
            // Sorting.
            CurrentMembersRequest = new MembersListRequest
            {
                Count = 20,
                Page = 1
            };
            var fs = LoadFieldSettings();
            var f = LoadFilters();
            var scs = LoadSortingCriterias();
            // The three loads run at the same time, and a failure in any of them surfaces here.
            // LoadMembers waits for all three because it needs FieldSettings to build rows, plus
            // the filters and sorting the other two write onto the request.
            await Task.WhenAll(fs, scs, f);
            await LoadMembers();
        }
        catch (Exception ex)
        {
            this.ManageViewModelException(ex);
        }
        finally
        {
            this.IsLoading = false;
        }
    }

    /// <summary>
    /// Loads members according to filters
    /// </summary>
    /// <returns></returns>
    public async Task LoadMembers(bool forceRefresh = false)
    {
        IsLoading = true;
        // Only on Android is the request's sorting re-read from the selected criterion before each
        // load, and it is null when none is selected. On other platforms the value already stored
        // on the request is sent.
        if (EltariaApp.Instance.CurrentDevice.IsDroid)
        {
            CurrentMembersRequest.Sorting = (SortingCriteriasViewModel?.SelectedSortingCriteria?.MemberSort == null
                        ? null
                        : SortingCriteriasViewModel?.SelectedSortingCriteria?.MemberSort);
        }

        var result = await MembersDirectoryService.Instance.MembersList(CancellationToken, CurrentMembersRequest, forceRefresh);
        // If the service call throws, this line is skipped and IsLoading stays true until a caller
        // resets it. InitializeLogic, DoSearch and DoRefresh reset it in their finally blocks.
        IsLoading = false;

        if (result?.Success == true)
        {
            // A successful result replaces the whole collection with rows built using
            // FieldSettings, and stores the paging info that DoLoadNextMembers reads. A failed or
            // null result gives an empty list and keeps the previous paging info.
            Members = new ObservableCollection<MemberItemViewModel>(result.PaginatedMembers.Safe().Select(m => m.Item).ToViewModels(FieldSettings));
            MembersPagingInfos = result.PagingInfos;
        }
        else
        {
            Members = new ObservableCollection<MemberItemViewModel>();
        }

        // Both branches assign Members, so it is not null here.
        NoMembers = !Members.Any();
    }

    /// <summary>
    /// Load available filters
    /// </summary>
    /// <returns></returns>
    private async Task LoadFilters()
    {
        var result = await MembersDirectoryService.Instance.FiltersList(CancellationToken);
        // The filters view model also overwrites CurrentMembersRequest.Filters with the default
        // selection from this result.
        FiltersViewModel = new MembersFiltersViewModel(this, CurrentMembersRequest, result.AvailableFilters, result.DefaultSelectedFilters);
        // Filters are offered only when at least one filter view model reports that it is not
        // empty.
        AreFiltersAvailable = FiltersViewModel.Filters.Safe().Any(f => !f.IsEmpty);
    }

    /// <summary>
    /// Load Fields settings available to view on members lists
    /// </summary>
    private async Task LoadFieldSettings()
    {
        var result = await MembersDirectoryService.Instance.GetMemberDirectoryFieldSettings(CancellationToken);
        FieldSettings = result.FieldSettings;
    }

    /// <summary>
    /// Load available sorting criterias
    /// </summary>
    /// <returns></returns>
    private async Task LoadSortingCriterias()
    {
        var result = await MembersDirectoryService.Instance.SortingCriteriasList(CancellationToken);
        // The constructor already puts the default sorting on the request, and the line below sets
        // the same value again from the result.
        SortingCriteriasViewModel = new MembersSortingCriteriasViewModel(this, CurrentMembersRequest, result?.AvailableSortingCriterias,
            result?.DefaultSelectedSortingCriteria);
        CurrentMembersRequest.Sorting = result?.DefaultSelectedSortingCriteria;
    }

    /// <summary>
    /// Search members by term
    /// </summary>
    /// <returns></returns>
    private async Task DoSearch(string? searchTerm)
    {
        // Offline searches are dropped without a message. The term is not stored, so the previous
        // results stay on screen.
        if (!ResilienceService.Instance.IsConnected)
        {
            return;
        }

        // A new term restarts at page 1 with 20 per page. The filters and sorting already on the
        // request are kept.
        CurrentMembersRequest.SearchTerm = searchTerm;
        CurrentMembersRequest.Page = 1;
        CurrentMembersRequest.Count = 20;
        try
        {
            IsLoading = true;
            await LoadMembers();
        }
        catch (Exception ex)
        {
            this.ManageViewModelException(ex);
        }
        finally
        {
            IsLoading = false;
        }
    }

    private async Task DoRefresh()
    {
        if (!ResilienceService.Instance.IsConnected)
        {
            return;
        }
        try
        {
            CurrentMembersRequest.Page = 1;
            // Refresh keeps the search term, filters, sorting and Count. It goes back to page 1
            // and passes true as forceRefresh to the members service.
            await LoadMembers(true);
        }
        catch (Exception ex)
        {
            this.ManageViewModelException(ex);
        }
        finally
        {
            IsLoading = false;
        }
    }

    private Task DoShowSendInvite()
    {
        return NavigationService.Instance.Navigate<SendInviteViewModel, SendInviteViewModel.Navigation, NavigationResults.BoolResult>(
            new SendInviteViewModel.Navigation((email, ct) => UserInvitationsService.Instance.InvitUserAsync(email), false));
    }

    private void DoToggleMembersFiltersMenu()
    {
        // Opening one menu closes the other, so at most one menu is shown. Closing a menu leaves
        // the other as it is.
        FiltersMenuVisibility = !FiltersMenuVisibility;
        if (FiltersMenuVisibility)
        {
            SortingMenuVisibility = false;
        }
    }

    private void DoToggleSortingMenu()
    {
        SortingMenuVisibility = !SortingMenuVisibility;
        if (SortingMenuVisibility)
        {
            FiltersMenuVisibility = false;
        }
    }

    private async Task DoLoadNextMembers()
    {
        if (!ResilienceService.Instance.IsConnected)
        {
            return;
        }

        try
        {
            // The method does nothing while a page load is running, before a first successful load
            // has stored paging info, when HasPaging is false, when the request is missing, or
            // when NextPage is 0.
            if (IsLoadingNext == true || MembersPagingInfos == null || MembersPagingInfos?.HasPaging == false || CurrentMembersRequest == null || MembersPagingInfos?.NextPage == 0)
            {
                return;
            }

            IsLoadingNext = true;
            // A page that is already the current request page is not fetched again. Example: page
            // 1 loads with NextPage 2, so Page becomes 2 and the results are appended. If that
            // call fails, Page stays 2 and the paging info is unchanged, so later calls here see
            // Page equal to NextPage and skip.
            if (CurrentMembersRequest.Page != MembersPagingInfos.NextPage)
            {
                CurrentMembersRequest.Page = MembersPagingInfos.NextPage;
                var result = await MembersDirectoryService.Instance.MembersList(CancellationToken, CurrentMembersRequest);

                if (result?.Success == true)
                {
                    foreach (var member in result.PaginatedMembers.Safe().Select(m => m.Item))
                    {
                        // Rows are appended to the existing collection, so the view keeps the
                        // earlier pages.
                        Members?.Add(member.ToViewModel(FieldSettings));
                    }

                    MembersPagingInfos = result.PagingInfos;
                }
            }

            IsLoadingNext = false;
        }
        catch (Exception ex)
        {
            this.ManageViewModelException(ex);
        }
        finally
        {
            IsLoadingNext = false;
        }
    }

    private Task DoShowUserProfile(MemberItemViewModel? member)
    {
        // This opens the tapped member's profile by its id.
        return UserProfileService.Instance.ShowUserProfile(member.Member.Id);
    }
    #endregion
}
