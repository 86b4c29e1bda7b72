/*
 * Drives the admin members directory screen. Initialisation fetches the available filters and
 * sorting criteria in parallel, then loads the first page of members; more pages are appended as
 * the user scrolls. All loads share one MembersListRequest instance, which is also handed to the
 * filters and sorting sub-view-models, so their selections combine with the page, count, search
 * and sort values set here. Refresh, search and sort changes reset the page to 1 and replace the
 * Members collection, while paging appends to it. Opening either menu closes the other.
 */
#nullable enable

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User;
using MvvmCross.Commands;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Members;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Members;
using Eltaria.Mobile.Core.ViewModels.Members.Filters;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminMembers
{
    public class AdminMembersHubViewModel : BaseViewModel, IMembersHubViewModel
    {
        /// <summary>
        /// Paging data from the last successful response. It stays null until a first load
        /// succeeds, and while null it blocks paging.
        /// </summary>
        private PagingItemSdo _membersPagingInfos;

        private ObservableCollection<AdminMemberItemViewModel> _members;

        private bool _isLoadingNext;
        private bool _filtersMenuVisibility;
        private bool _sortingMenuVisibility;
        private bool _noMembers;
        private MembersFiltersViewModel _filtersViewModel;
        private MembersSortingCriteriasViewModel _sortingCriteriasViewModel;
        /// <summary>
        /// Mutated in place by every load path and by the sub-view-models that received it; it is
        /// replaced only during initialisation.
        /// </summary>
        private MembersListRequest _currentMembersRequest;
        private bool _areFiltersAvailable;

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            DoViewAppeared();
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }
        
        // BINDINGS

        public IMvxAsyncCommand LoadNextMembersCommand => new MvxAsyncCommand(DoLoadNextMembers);
        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);
        public IMvxCommand ToggleMembersFiltersMenuCommand => new MvxCommand(DoToggleMembersFiltersMenu);
        public IMvxCommand ToggleSortingMenuCommand => new MvxCommand(DoToggleSortingMenu);
        public IMvxAsyncCommand<string> SearchCommand => new MvxAsyncCommand<string>(DoSearch);

        // PROPERTIES

        public PagingItemSdo MembersPagingInfos
        {
            get => _membersPagingInfos;
            set => SetProperty(ref _membersPagingInfos, value);
        }

        public ObservableCollection<AdminMemberItemViewModel> Members
        {
            get => _members;
            set => SetProperty(ref _members, value);
        }

        public bool IsLoadingNext
        {
            get => _isLoadingNext;
            set => SetProperty(ref _isLoadingNext, value);
        }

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

        public bool NoMembers
        {
            get => _noMembers;
            set => SetProperty(ref _noMembers, value);
        }

        public MembersFiltersViewModel FiltersViewModel
        {
            get => _filtersViewModel;
            set => SetProperty(ref _filtersViewModel, value);
        }

        public MembersSortingCriteriasViewModel SortingCriteriasViewModel
        {
            get => _sortingCriteriasViewModel;
            set => SetProperty(ref _sortingCriteriasViewModel, value);
        }

        public MembersListRequest CurrentMembersRequest
        {
            get => _currentMembersRequest;
            set => SetProperty(ref _currentMembersRequest, value);
        }

        public bool AreFiltersAvailable
        {
            get => _areFiltersAvailable;
            set => SetProperty(ref _areFiltersAvailable, value);
        }

        // METHODS

        private async Task InitializeLogic()
        {
            // Must exist before the filter and sorting loads start, because both pass this
            // instance to their sub-view-models. Pages hold 20 members and start at 1.
            CurrentMembersRequest = new MembersListRequest
            {
                Count = 20,
                Page = 1
            };

            // Both service calls start before either is awaited, so they run concurrently. Each
            // method catches its own exceptions, so members still load if one of them fails. They
            // write different fields of the request (Filters and Sorting).
            Task filterTask = LoadFilters();
            Task sortingTask = LoadSortingCriterias();

            await Task.WhenAll(sortingTask, filterTask);

            await LoadMembers(true);

            IsLoading = false;
        }

        private void DoViewAppeared()
        {
            this.IsBottomNavigationVisible(true);
        }

        private async Task LoadFilters()
        {
            try
            {
                AvailableMembersFiltersResponse membersFiltersResponse = await AdminMembersDirectoryService.Instance.FiltersList(CancellationToken);

                FiltersViewModel = new MembersFiltersViewModel(this, CurrentMembersRequest, membersFiltersResponse.AvailableFilters, membersFiltersResponse.DefaultSelectedFilters);

                // The flag ends true as soon as any list filter has items. For example, with list
                // filters of 0 then 3 items it goes false, then true, and the loop stops. With no
                // list filters it stays false.
                foreach (MemberFilterViewModel memberFilterViewModel in FiltersViewModel.Filters)
                {
                    if (memberFilterViewModel is MemberListFilterViewModel listFilterViewModel)
                    {
                        AreFiltersAvailable = listFilterViewModel.Items.Any();

                        if (AreFiltersAvailable)
                        {
                            break;
                        }
                    }
                }

                // Copies the default selections into a new list on the request, so the request is
                // not backed by the response's sequence.
                CurrentMembersRequest.Filters = membersFiltersResponse.DefaultSelectedFilters.ToList();
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private async Task LoadSortingCriterias()
        {
            try
            {
                AvailableSortingCriteriasResponse sortingCriteriasResponse = await AdminMembersDirectoryService.Instance.SortingCriteriasList(CancellationToken);

                SortingCriteriasViewModel = new MembersSortingCriteriasViewModel(this, CurrentMembersRequest, sortingCriteriasResponse.AvailableSortingCriterias, sortingCriteriasResponse.DefaultSelectedSortingCriteria);

                CurrentMembersRequest.Sorting = sortingCriteriasResponse.DefaultSelectedSortingCriteria;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Replaces the collection instead of clearing it, so bindings receive a new Members
        /// instance. A null or unsuccessful response yields an empty list and NoMembers true, with
        /// the old paging data kept. An exception leaves Members and NoMembers unchanged. Both
        /// loading flags are always cleared at the end.
        /// </summary>
        public async Task LoadMembers(bool forceRefresh = false)
        {
            IsLoading = true;

            try
            {
                MembersListResponse membersListResponse = await  AdminMembersDirectoryService.Instance.MembersList(CancellationToken, CurrentMembersRequest, forceRefresh);

                // The property pattern also rejects a null response, sending it to the empty-list
                // branch.
                if (membersListResponse is { Success: true })
                {
                    Members = new ObservableCollection<AdminMemberItemViewModel>(membersListResponse.PaginatedMembers.Safe().ToAdminViewModels());

                    MembersPagingInfos = membersListResponse.PagingInfos;
                }
                else
                {
                    Members = new ObservableCollection<AdminMemberItemViewModel>();
                }

                // Members is non-null here, because both branches above assign it.
                NoMembers = !Members.Any();
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsLoadingNext = false;

                IsLoading = false;
            }
        }

        /// <summary>
        /// Appends the next page to the existing collection without resetting it.
        /// </summary>
        private async Task DoLoadNextMembers()
        {
            try
            {
                // Don't do anything if we are currently loading the next members or if this is the first loading
                if (IsLoadingNext || MembersPagingInfos == null || !MembersPagingInfos.HasPaging || MembersPagingInfos.NextPage == 0)
                {
                    return;
                }

                // The page is written into the shared request before the call. If the call fails,
                // the paging data does not advance, so the next attempt asks for the same page.
                CurrentMembersRequest.Page = MembersPagingInfos.NextPage;

                IsLoadingNext = true;

                MembersListResponse membersListResponse = await AdminMembersDirectoryService.Instance.MembersList(CancellationToken, CurrentMembersRequest, false);

                if (membersListResponse.Success)
                {
                    foreach (EntityActionsWrapper<MemberSdo> memberSdo in membersListResponse.PaginatedMembers.Safe())
                    {
                        // Items are added one by one, so the list raises one collection change per
                        // member.
                        Members.Add(memberSdo.ToAdminViewModel());
                    }

                    MembersPagingInfos = membersListResponse.PagingInfos;
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsLoadingNext = false;
            }
        }

        /// <summary>
        /// A new criterion is ignored while any load is running. Otherwise it closes the sorting
        /// menu and reloads from page 1 with 20 members, keeping the current filters and search
        /// term.
        /// </summary>
        public async Task ChangeSortingCriteria(MembersSortValueSdo sortingCriteria)
        {
            if (IsLoading)
            {
                return;
            }

            if (SortingMenuVisibility)
            {
                SortingMenuVisibility = false;
            }

            IsLoading = true;

            CurrentMembersRequest.Page = 1;
            CurrentMembersRequest.Count = 20;

            CurrentMembersRequest.Sorting = sortingCriteria;
            
            // The request's fields changed on the same instance, so its setter would not notify;
            // this raises the change explicitly.
            await RaisePropertyChanged(() => CurrentMembersRequest);

            await LoadMembers();
        }
        
        /// <summary>
        /// There is no IsLoading guard and no forced refresh here; filters and sorting are kept,
        /// and only the term, page and count change.
        /// </summary>
        public async Task DoSearch(string searchTerm)
        {
            CurrentMembersRequest.SearchTerm = searchTerm;
            CurrentMembersRequest.Page = 1;
            CurrentMembersRequest.Count = 20;
            
            await LoadMembers();
        }

        /// <summary>
        /// Does nothing when offline. The page resets to 1 but the count is left as is. The catch
        /// only sees exceptions thrown before LoadMembers returns its task; failures inside the
        /// load are handled there.
        /// </summary>
        private Task DoRefresh()
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                return Task.CompletedTask;
            }

            try
            {
                CurrentMembersRequest.Page = 1;
                
                return LoadMembers(true);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);

                return Task.CompletedTask;
            }
        }
        /// <summary>
        /// Opening the filters menu closes the sorting menu; closing it leaves the sorting menu
        /// unchanged.
        /// </summary>
        private void DoToggleMembersFiltersMenu()
        {
            FiltersMenuVisibility = !FiltersMenuVisibility;

            if (FiltersMenuVisibility)
            {
                SortingMenuVisibility = false;
            }
        }

        /// <summary>
        /// Mirrors the filters toggle: opening sorting closes filters.
        /// </summary>
        private void DoToggleSortingMenu()
        {
            SortingMenuVisibility = !SortingMenuVisibility;

            if (SortingMenuVisibility)
            {
                FiltersMenuVisibility = false;
            }
        }
    }
}
