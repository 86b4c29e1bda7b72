/*
 * Drives the admin invitations hub. It loads the filter choices, then the first page of
 * invitations together with the invitation settings, and exposes commands to page, refresh,
 * search, filter and invite. A single InvitationListRequest carries the page, count, search text
 * and filters through every load. The filters sub view model is handed that same instance, so
 * choices made there show up in the next load. Initialize must create the request before
 * LoadFilters runs, and LoadFilters must finish before the first LoadInvitations so the default
 * filters are part of it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation;
using MvvmCross.Commands;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Invitations;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminInvitations
{
    /// <summary>
    /// The administrator's list of the company's invitations, paged, searchable and filtered, from
    /// which new invitations are sent. It runs like the user's own invitations list, on the admin
    /// endpoints.
    /// </summary>
    public class AdminInvitationsHubViewModel : BaseViewModel, IInvitationsHubViewModel
    {
        private bool _noInvitations;
        private PagingItemSdo _invitationsPagingInfos;
        private ObservableCollection<AdminInvitationItemViewModel> _invitations;
        /// <summary>
        /// Guards next-page loads against overlapping and is bound so the view can show a footer
        /// spinner.
        /// </summary>
        private bool _isLoadingNext;
        private bool _filtersMenuVisibility;
        private InvitationListRequest _currentInvitationsRequest;
        private InvitationsFiltersViewModel _filtersViewModel;
        /// <summary>
        /// Settings from the last full load, used to build each item, including items appended
        /// later by paging.
        /// </summary>
        private InvitationSettingsSdo _invitationSettings;

        public override void ViewAppeared()
        {
            // Hides the bottom navigation each time the screen appears.
            this.IsBottomNavigationVisible(false);
        }

        public override async Task Initialize()
        {
            // Twenty items per page starting at page 1; DoSearch sets the same values again.
            CurrentInvitationsRequest = new InvitationListRequest { Count = 20, Page = 1 };

            await LoadFilters();
            await LoadInvitations();
        }

        public IMvxAsyncCommand LoadNextInvitationsCommand => new MvxAsyncCommand(DoLoadNextInvitations);

        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);

        public IMvxAsyncCommand ShowSendInviteCommand => new MvxAsyncCommand(DoShowSendInvite);

        public IMvxAsyncCommand<string> SearchCommand => new MvxAsyncCommand<string>(DoSearch);

        public IMvxCommand ToggleInvitationsFiltersMenuCommand => new MvxCommand(() => FiltersMenuVisibility = !FiltersMenuVisibility);

        public IMvxAsyncCommand<string> SendInviteCommand => new MvxAsyncCommand<string>(DoSendInvite);

        public bool NoInvitations
        {
            get => _noInvitations;
            set => SetProperty(ref _noInvitations, value);
        }

        public PagingItemSdo InvitationsPagingInfos
        {
            get => _invitationsPagingInfos;
            set => SetProperty(ref _invitationsPagingInfos, value);
        }

        public ObservableCollection<AdminInvitationItemViewModel> Invitations
        {
            get => _invitations;
            set => SetProperty(ref _invitations, value);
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

        public InvitationListRequest CurrentInvitationsRequest
        {
            get => _currentInvitationsRequest;
            set => SetProperty(ref _currentInvitationsRequest, value);
        }

        public InvitationsFiltersViewModel FiltersViewModel
        {
            get => _filtersViewModel;
            set => SetProperty(ref _filtersViewModel, value);
        }

        public async Task LoadInvitations()
        {
            try
            {
                IsLoading = true;

                var loadInvitationsTask = AdminInvitationsService.Instance.GetAllListAsync(CancellationToken, CurrentInvitationsRequest);
                var loadInvitationSettingsTask = AdminInvitationsService.Instance.GetInvitationSettings(CancellationToken);
                // Both calls run at once and are awaited together, so reading Result afterwards
                // does not block.
                await Task.WhenAll(loadInvitationsTask, loadInvitationSettingsTask);

                _invitationSettings = loadInvitationSettingsTask.Result?.Settings;

                var result = loadInvitationsTask.Result;
                // A null or unsuccessful result gives an empty list and clears paging, which also
                // stops next-page loads until a later full load succeeds.
                Invitations = result?.Success == true
                    ? new ObservableCollection<AdminInvitationItemViewModel>(result.PaginatedList.Safe().ToAdminViewModels(_invitationSettings))
                    : new ObservableCollection<AdminInvitationItemViewModel>();
                InvitationsPagingInfos = result?.Success == true ? result.PagingInfos : null;

                NoInvitations = !Invitations.Any();
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private async Task LoadFilters()
        {
            try
            {
                var filters = await AdminInvitationsService.Instance.GetFiltersAsync(CancellationToken);
                // Without filter data, the request keeps no filters and FiltersViewModel stays
                // unset.
                if (filters == null)
                {
                    return;
                }

                // The filters view model is given this hub and the live request rather than a
                // copy, so its selections apply to the next load.
                FiltersViewModel = new InvitationsFiltersViewModel(this, CurrentInvitationsRequest, filters.AvailableFilters, filters.DefaultSelectedFilters);
                // ToList makes a separate list, so later edits to the request's filters do not
                // change filters.DefaultSelectedFilters.
                CurrentInvitationsRequest.Filters = filters.DefaultSelectedFilters.ToList();
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task DoLoadNextInvitations()
        {
            // Paging is skipped when offline, while a page is loading, before any successful load,
            // or when NextPage is 0.
            if (!ResilienceService.Instance.IsConnected
                || IsLoadingNext || InvitationsPagingInfos == null || !InvitationsPagingInfos.HasPaging || InvitationsPagingInfos.NextPage == 0)
            {
                return;
            }

            try
            {
                IsLoadingNext = true;
                CurrentInvitationsRequest.Page = InvitationsPagingInfos.NextPage;

                var loadResult = await AdminInvitationsService.Instance.GetAllListAsync(CancellationToken, CurrentInvitationsRequest);
                if (loadResult?.Success == true)
                {
                    foreach (var invitation in loadResult.PaginatedList.Safe().ToAdminViewModels(_invitationSettings))
                    {
                        Invitations.Add(invitation);
                    }

                    // Paging advances only on success, so a failed page keeps the previous paging
                    // info.
                    InvitationsPagingInfos = loadResult.PagingInfos;
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsLoadingNext = false;
            }
        }

        private Task DoRefresh()
        {
            // When offline, a refresh does nothing and the current list stays in place.
            if (!ResilienceService.Instance.IsConnected)
            {
                return Task.CompletedTask;
            }

            // Search text and filters are kept; only the page is rewound to the first one.
            CurrentInvitationsRequest.Page = 1;
            return LoadInvitations();
        }

        private async Task DoShowSendInvite()
        {
            try
            {
                // The send screen invites through the admin service by the given delegate; a true
                // result refreshes the list, which itself does nothing when offline.
                var result = await NavigationService.Instance.Navigate<SendInviteViewModel, SendInviteViewModel.Navigation, NavigationResults.BoolResult>(
                    new SendInviteViewModel.Navigation((email, ct) => AdminInvitationsService.Instance.InvitUserAsync(email), true));

                if (result?.Value == true)
                {
                    await DoRefresh();
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private Task DoSearch(string searchTerm)
        {
            // A new search resets page and count, so results always start from the first page of
            // twenty, with filters left as selected.
            CurrentInvitationsRequest.SearchQuery = searchTerm;
            CurrentInvitationsRequest.Page = 1;
            CurrentInvitationsRequest.Count = 20;

            return LoadInvitations();
        }

        private async Task DoSendInvite(string email)
        {
            try
            {
                IsLoading = true;

                var response = await AdminInvitationsService.Instance.InvitUserAsync(email);

                // A failed invite shows the server message as an error. A successful one shows its
                // message as info only when it is not blank, and otherwise nothing appears. Unlike
                // after the send screen, the list is not reloaded here.
                if (!response.Success)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, response.Message);
                }
                else if (response.Message.IsNotNullOrWhiteSpace())
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, response.Message);
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
