/*
 * Keeps a pageable list of the administrator's alerts. A full load replaces the collection and the
 * paging data, and each further page is appended using the paging data left by the previous
 * response. Deleting goes through the admin alert service and then removes the row. Creating goes
 * through the create screen and then forces a full reload. The request object and paging info are
 * shared between the full load and the next-page load, so a full load always restarts paging from
 * a fresh request.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Notifications.Global;
using Eltaria.Mobile.Core.Services.AdminContent;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminAlerts
{
    /// <summary>
    /// The administrator's alerts, twenty a page, newest pages loaded as the list scrolls. An alert
    /// the user may delete is removed by swiping it; a new one is written from the create screen,
    /// after which the list reloads.
    /// </summary>
    public class AlertsViewModel : BaseViewModel
    {
        private MvxObservableCollection<AlertItemViewModel> _alerts = new MvxObservableCollection<AlertItemViewModel>();
        /// <summary>
        /// Paging data from the latest response; it stays null until a load returns some, and while
        /// it is null no further page is loaded.
        /// </summary>
        private PagingItemSdo _pagingInfos;
        /// <summary>
        /// Plain field, not a bound property, used only to stop next-page loads from overlapping.
        /// </summary>
        private bool _isLoadingNext;
        private bool _noAlerts;
        /// <summary>
        /// Request reused by next-page loads, which set only its Page; a full load replaces it with
        /// a new one.
        /// </summary>
        private GlobalNotificationListRequest _currentRequest = new GlobalNotificationListRequest();

        public MvxObservableCollection<AlertItemViewModel> Alerts
        {
            get => _alerts;
            set => SetProperty(ref _alerts, value);
        }

        public bool NoAlerts
        {
            get => _noAlerts;
            set => SetProperty(ref _noAlerts, value);
        }

        public IMvxAsyncCommand ShowAlertCreateCommand => new MvxAsyncCommand(DoShowAlertCreate);

        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(() => LoadAlerts(true));

        public IMvxAsyncCommand<AlertItemViewModel> DeleteAlertCommand => new MvxAsyncCommand<AlertItemViewModel>(DoDeleteAlert);

        public override Task Initialize() => LoadAlerts(false);

        public async Task LoadAlerts(bool forceRefresh)
        {
            try
            {
                IsLoading = true;
                // A new request drops the page number set by earlier scrolling, so a refresh
                // starts again from the first page.
                _currentRequest = new GlobalNotificationListRequest();

                var response = await AdminAlertServices.Instance.GetMyAlertsAsync(CancellationToken, _currentRequest, forceRefresh);

                _pagingInfos = response?.PagingInfos;
                // A null response or list gives an empty collection rather than null, so NoAlerts
                // below becomes true. Each row also receives the delete command, so a swipe on it
                // calls back into this view model.
                Alerts = new MvxObservableCollection<AlertItemViewModel>(
                    response?.PaginatedList?.Select(a => new AlertItemViewModel(a.Actions, a.Item, DeleteAlertCommand))
                    ?? Enumerable.Empty<AlertItemViewModel>());
                NoAlerts = !Alerts.Any();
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

        public async Task LoadNextAlerts()
        {
            // Nothing is fetched when no load has returned paging data, when the server reports no
            // paging, or when NextPage is 0, which marks the last page.
            if (_isLoadingNext || _pagingInfos == null || !_pagingInfos.HasPaging || _pagingInfos.NextPage == 0)
            {
                return;
            }

            try
            {
                _isLoadingNext = true;
                // Only the page changes on the shared request; everything else stays as the last
                // full load built it.
                _currentRequest.Page = _pagingInfos.NextPage;

                var response = await AdminAlertServices.Instance.GetMyAlertsAsync(CancellationToken, _currentRequest);
                // Taken before the loop, so a null response clears paging and stops any further
                // page loads.
                _pagingInfos = response?.PagingInfos;

                foreach (var alert in response?.PaginatedList ?? Enumerable.Empty<DataObject.PermissionScope.EntityActionsWrapper<GlobalNotificationSdo>>())
                {
                    Alerts.Add(new AlertItemViewModel(alert.Actions, alert.Item, DeleteAlertCommand));
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                _isLoadingNext = false;
            }
        }

        private async Task DoShowAlertCreate()
        {
            var result = await NavigationService.Instance.Navigate<CreateAlertViewModel, CreateAlertViewModel.Navigation, BoolResult>(
                new CreateAlertViewModel.Navigation(typeof(AlertsViewModel)));

            // Only a true result from the create screen forces a reload; a false or null one
            // leaves the list as it is.
            if (result?.Value == true)
            {
                await LoadAlerts(true);
            }
        }

        private async Task DoDeleteAlert(AlertItemViewModel alert)
        {
            // Ignores rows without an alert and alerts the user may not delete.
            if (alert?.Alert == null || !alert.CanDelete)
            {
                return;
            }

            try
            {
                var response = await AdminAlertServices.Instance.DeleteAlert(alert.Alert.Id, CancellationToken);
                // The row is removed locally only after the server confirms, so a failed delete
                // keeps it visible.
                if (response?.Success == true)
                {
                    Alerts.Remove(alert);
                    NoAlerts = !Alerts.Any();
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }
    }
}
