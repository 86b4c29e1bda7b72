/*
 * Runs an invitations list screen. Initialization builds a request for page 1 with 20 items, loads
 * the filters (which set the request's filter list), then fetches the invitations and the
 * invitation settings and maps them to item view models. The commands all reuse and change that
 * one CurrentInvitationsRequest object. Search and refresh reset it to page 1 and replace the
 * whole list, while load-next moves to the server's next page and appends. Sending an invite opens
 * SendInviteViewModel with a send delegate, and the list is refreshed when that screen returns
 * true.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Invitation;
using MvvmCross.Commands;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Invitations;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Invitations
{
    public class InvitationsHubViewModel : BaseViewModel, IInvitationsHubViewModel
    {
        #region Private variables

        private bool _noInvitations;
        private PagingItemSdo _invitationsPagingInfos;
        private ObservableCollection<InvitationItemViewModel> _invitations;
        private bool _isLoadingNext;
        private bool _filtersMenuVisibility;
        private InvitationListRequest _currentInvitationsRequest;
        private InvitationsFiltersViewModel _filtersViewModel;
        private InvitationSettingsSdo _invitationSettings;

        #endregion

        #region Life cycle

        public override void ViewAppeared()
        {
            // SendInviteViewModel shows the bottom navigation again when it appears, so hiding it
            // here restores this screen's layout on return.
            this.IsBottomNavigationVisible(false);
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        #endregion

        #region Commands

        /// <summary>
        /// These expression-bodied properties build a new command instance on every read, so each
        /// binding gets its own instance.
        /// </summary>
        public IMvxAsyncCommand LoadNextInvitationsCommand =>
            new MvxAsyncCommand(DoLoadNextInvitations);

        public IMvxAsyncCommand RefreshCommand =>
            new MvxAsyncCommand(DoRefresh);

        public IMvxCommand CloseFiltersMenuCommand =>
            new MvxCommand(CloseFiltersMenu);

        public IMvxAsyncCommand ShowSendInviteCommand =>
            new MvxAsyncCommand(DoShowSendInvite);

        public IMvxAsyncCommand<string> SearchCommand =>
            new MvxAsyncCommand<string>(DoSearch);

        public IMvxCommand ToggleInvitationsFiltersMenuCommand =>
            new MvxCommand(DoToggleInvitationsFiltersMenu);

        /// <summary>
        /// This binds the one-argument DoSendInvite overload, which reports through toasts. The
        /// two-argument overload is the one passed as a delegate to the send-invite screen.
        /// </summary>
        public IMvxAsyncCommand<string> SendInviteCommand =>
            new MvxAsyncCommand<string>(email => DoSendInvite(email));

        #endregion

        #region Public Properties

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

        public ObservableCollection<InvitationItemViewModel> Invitations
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

        #endregion

        #region Private methods

        private async Task InitializeLogic()
        {
            // The same object is later passed to FiltersViewModel and changed in place by search,
            // refresh and paging, so those changes carry into every later fetch.
            CurrentInvitationsRequest = new InvitationListRequest()
            {
                Count = 20,
                Page = 1
            };

            // Filters load first so that the first list fetch already carries the default selected
            // filters.
            await LoadFilters();

            await LoadInvitations();
        }

        public async Task LoadInvitations()
        {
            try
            {
                IsLoading = true;

                // Both requests start before either is awaited, so they run at the same time. If
                // either one throws, WhenAll rethrows, the catch handles it, and the current
                // Invitations are left as they were.
                var loadInvitationsTask = UserInvitationsService.Instance.GetAllListAsync(CancellationToken, CurrentInvitationsRequest);
                var loadInvitationSettingsTask = UserInvitationsService.Instance.GetInvitationSettings(CancellationToken);
                await Task.WhenAll(loadInvitationsTask, loadInvitationSettingsTask);

                // The settings are kept in a field because DoLoadNextInvitations maps later pages
                // with them too. They are null when the settings response is null.
                _invitationSettings = loadInvitationSettingsTask.Result?.Settings;

                IsLoading = false;

                // A null or unsuccessful response produces an empty list, so NoInvitations becomes
                // true. InvitationsPagingInfos keeps its previous value in that case.
                if (loadInvitationsTask?.Result?.Success ?? false)
                {
                    // The collection is replaced rather than cleared, so bindings are notified
                    // through the Invitations property.
                    Invitations = new ObservableCollection<InvitationItemViewModel>(loadInvitationsTask.Result.PaginatedList.Safe().ToViewModels(_invitationSettings));
                    InvitationsPagingInfos = loadInvitationsTask.Result.PagingInfos;
                }
                else
                {
                    Invitations = new ObservableCollection<InvitationItemViewModel>();
                }

                // Invitations is always assigned above, so this is true exactly when the new list
                // has no items.
                NoInvitations = !Invitations?.Any() ?? false;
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
            IsLoading = true;

            try
            {
                var loadFiltersTask = await UserInvitationsService.Instance.GetFiltersAsync(CancellationToken);
                // The filters view model receives this view model and the shared request object.
                // If GetFiltersAsync throws, FiltersViewModel stays unset, but InitializeLogic
                // still goes on to load invitations.
                FiltersViewModel = new InvitationsFiltersViewModel(this, CurrentInvitationsRequest, loadFiltersTask.AvailableFilters, loadFiltersTask.DefaultSelectedFilters);
                // ToList stores a separate list on the request, so changes to the request's
                // filters do not alter the DefaultSelectedFilters sequence.
                CurrentInvitationsRequest.Filters = loadFiltersTask.DefaultSelectedFilters.ToList();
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

        private async Task DoLoadNextInvitations()
        {
            // When offline the command silently does nothing and no error is shown.
            if (!ResilienceService.Instance.IsConnected)
            {
                return;
            }

            try
            {
                // Returns when a next page is already loading, when no paging info exists yet,
                // when paging is off, or when NextPage is 0. For example, after page 1 comes back
                // with NextPage 2, the request asks for page 2.
                if (IsLoadingNext || InvitationsPagingInfos == null || !InvitationsPagingInfos.HasPaging || InvitationsPagingInfos.NextPage == 0)
                {
                    return;
                }

                // The page is set before the call. If the call fails, the paging info is
                // unchanged, so the next scroll asks for the same NextPage again.
                CurrentInvitationsRequest.Page = InvitationsPagingInfos.NextPage;

                IsLoadingNext = true;

                var loadResult = await UserInvitationsService.Instance.GetAllListAsync(CancellationToken, CurrentInvitationsRequest);

                if (loadResult?.Success == true)
                {
                    // Each item is appended to the existing collection instead of replacing it,
                    // which keeps the items already on screen in place.
                    foreach (var invitationSdo in loadResult.PaginatedList.Safe())
                    {
                        Invitations.Add(invitationSdo.ToViewModel(_invitationSettings));
                    }

                    // The server's new paging info decides the next page; a NextPage of 0 stops
                    // further loads through the guard above.
                    InvitationsPagingInfos = loadResult.PagingInfos;
                }

                IsLoadingNext = false;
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
            if (!ResilienceService.Instance.IsConnected)
            {
                return Task.CompletedTask;
            }

            // Only the page is reset. The search query, filters and count stay as the last search
            // or filter change left them.
            CurrentInvitationsRequest.Page = 1;
            return LoadInvitations();
        }

        private void CloseFiltersMenu()
        {
            FiltersMenuVisibility = false;
        }

        private async Task DoShowSendInvite()
        {
            try
            {
                // This waits until the send-invite screen closes. The screen receives the
                // two-argument DoSendInvite as its send function and FromAdmin set to false.
                var result = await NavigationService.Instance.Navigate<SendInviteViewModel, SendInviteViewModel.Navigation, NavigationResults.BoolResult>(
                    new SendInviteViewModel.Navigation(DoSendInvite, false));

                // SendInviteViewModel closes with true only after a successful send, and with
                // false on cancel or failure.
                var wasCanceled = !result.Value;

                if (!wasCanceled)
                {
                    // This goes through DoRefresh, so no reload happens when offline.
                    await DoRefresh();
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private Task<ControllerResponsePcl> DoSendInvite(string email, CancellationToken ct)
        {
            var service = UserInvitationsService.Instance;
            // The service task is returned without awaiting and without the token; the send-invite
            // screen awaits it and handles the response.
            var task = service.InvitUserAsync(email);

            return task;
        }

        private async Task DoSearch(string searchTerm)
        {
            // A new search starts from page 1 with 20 items, keeping the currently selected
            // filters.
            CurrentInvitationsRequest.SearchQuery = searchTerm;
            CurrentInvitationsRequest.Page = 1;
            CurrentInvitationsRequest.Count = 20;

            await LoadInvitations();
        }

        private void DoToggleInvitationsFiltersMenu()
        {
            // This flips the flag, while CloseFiltersMenu only ever sets it to false.
            FiltersMenuVisibility = !FiltersMenuVisibility;
        }

        private async Task DoSendInvite(string email)
        {
            IsLoading = true;

            // This will hide the keyboard to Android...
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                EltariaMvxMessenger.Instance.Publish(new HideSoftKeyboardMessage(this));
            }

            var request = await UserInvitationsService.Instance.InvitUserAsync(email);

            // A failure shows the server message as an error toast. A success shows an info toast
            // only when the message is not blank. The list is not reloaded here.
            if (!request.Success)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, request.Message, MvxMsgToast.ToastLength.Long);
            }
            else if (request.Message.IsNotNullOrWhiteSpace())
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, request.Message, MvxMsgToast.ToastLength.Long);
            }

            IsLoading = false;
        }

        #endregion
    }
}
