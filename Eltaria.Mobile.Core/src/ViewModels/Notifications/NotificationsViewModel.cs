/*
 * Lists the user's notifications as item view models and keeps the list's empty state, the
 * mark-all button and selection mode in step with that list. Initialize tracks the channel and
 * loads the list through NotificationService, and a refresh reloads only while a connection is
 * present. Clicking an item checks any linked post before opening its detail, then marks the
 * notification read. Deletes remove items from the local list and refresh the UI before calling
 * the service, so the list changes even if that call fails. Exceptions in these flows go to
 * ManageViewModelException.
 */
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Reactive.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Notifications;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.GenericResponse;
using Eltaria.Mobile.Core.Services.InternalNotification;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Main;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Notifications;

namespace Eltaria.Mobile.Core.ViewModels.Notifications;

public class NotificationsViewModel : BaseViewModel
{
    private IList<NotificationItemViewModel> _notifications;
    private bool _shouldShowMarkAllASRead;
    private bool _noNotifications;
    private string _notificationsText;
    private bool _isNotificationsLoaded;
    private bool _isSelecting;

    public override void ViewAppeared()
    {
        // Show bottom tabs on this page
        this.IsBottomNavigationVisible();
    }

    public override Task Initialize()
    {
        return InitializeLogic();
    }

    /// <summary>
    /// Each read of these command properties builds a new command object. The item commands take
    /// the clicked or deleted item, and DeleteNotificationsCommand takes a list of notification
    /// ids.
    /// </summary>
    public IMvxAsyncCommand RefreshNotificationCommand => new MvxAsyncCommand(DoRefreshNotifications);
    public IMvxAsyncCommand<NotificationItemViewModel> NotificationClick => new MvxAsyncCommand<NotificationItemViewModel>(DoNotificationClick);
    public IMvxAsyncCommand<NotificationItemViewModel> DeleteNotificationCommand => new MvxAsyncCommand<NotificationItemViewModel>(DoDeleteNotification);
    public IMvxAsyncCommand<List<Guid>> DeleteNotificationsCommand => new MvxAsyncCommand<List<Guid>>(DoDeleteNotificationsCommand);
    public IMvxAsyncCommand MarkAllAsUnreadCommand => new MvxAsyncCommand(DoMarkAllAsUnread);

    public IList<NotificationItemViewModel> Notifications
    {
        get => _notifications;
        set => SetProperty(ref _notifications, value);
    }

    public bool ShouldShowMarkAllASRead
    {
        get => _shouldShowMarkAllASRead;
        set => SetProperty(ref _shouldShowMarkAllASRead, value);
    }

    public bool NoNotifications
    {
        get => _noNotifications;
        set => SetProperty(ref _noNotifications, value);
    }

    public string NotificationsText
    {
        get => _notificationsText;
        set => SetProperty(ref _notificationsText, value);
    }

    public bool IsNotificationsLoaded
    {
        get => _isNotificationsLoaded;
        set => SetProperty(ref _isNotificationsLoaded, value);
    }

    public bool IsSelecting
    {
        get => _isSelecting;
        set
        {
            // The setter pushes the same selection mode to every current item and then raises
            // change for itself. Unlike SetProperty, it raises even when the value is unchanged.
            _isSelecting = value;
            foreach (NotificationItemViewModel notification in Notifications.Safe())
            {
                notification.IsSelecting = value;
            }
            
            RaisePropertyChanged(() => IsSelecting);
        }
    } 
    
    private Task InitializeLogic()
    {
        // The tracking observable is subscribed without handlers so that the channel call runs.
        // The returned load task is what Initialize awaits.
        TrackingService.Instance.TrackChannel(TrackingChannelType.None).Subscribe();
        return LoadNotifications();
    }

    public void TriggerSelectedChanged()
    {
        // Selection mode ends only when no item is still selected. For example, with two items
        // selected, deselecting one keeps selection mode on, and deselecting the second turns it
        // off.
        if (Notifications.Safe().Any(i => i.IsSelected))
        {
            return;
        }

        IsSelecting = false;
    }
    
    public async Task LoadNotifications(bool markAsViewed = false, GetRequestReturnMode returnMode = GetRequestReturnMode.Both)
    {
        try
        {
            IsLoading = true;
            // The service call runs on a thread-pool task. Only the last value the returned
            // observable emits becomes the list, so earlier emissions never reach the UI.
            IList<NotificationExtended> notifications = await Task.Run(async () => await NotificationService.Instance.GetAll(CancellationToken, markAsViewed, returnMode)?.LastOrDefaultAsync());
            IsLoading = false;
            if (notifications.Safe().Any())
            {
                // Null entries are removed so that each NotificationItemViewModel wraps a real
                // notification. The cast requires the service to return a List.
                if (notifications.Any(n => n == null))
                    ((List<NotificationExtended>)notifications).RemoveAll(n => n == null);

                // Each item receives DeleteNotificationCommand so that it can delete itself
                // through this view model.
                Notifications = new ObservableCollection<NotificationItemViewModel>(notifications
                    .Select(n => new NotificationItemViewModel(n, DeleteNotificationCommand)).ToList());
            }
            else
            {
                Notifications = new ObservableCollection<NotificationItemViewModel>();
            }

            if (Notifications == null || Notifications.Count == 0)
            {
                NoNotifications = true;
                ShouldShowMarkAllASRead = false;
            }
            else
            {
                NoNotifications = false;
                // The mark-all button appears when at least one item is unread. For example, three
                // items with one unread shows it, and three read items hide it.
                if (Notifications.FirstOrDefault(n => n.IsUnread) != null)
                {
                    ShouldShowMarkAllASRead = true;
                }
                else
                {
                    ShouldShowMarkAllASRead = false;
                }
            }

            // IsNotificationsLoaded is set on both success and failure, so the view leaves its
            // first-load state either way.
            IsNotificationsLoaded = true;
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
            IsLoading = false;
            IsNotificationsLoaded = true;
        }
    }

    private Task DoRefreshNotifications()
    {
        // When offline, the refresh returns at once without touching the list or the loading
        // flags.
        if (!ResilienceService.Instance.IsConnected)
        {
            return Task.CompletedTask;
        }

        // A refresh marks notifications as viewed and asks only for cached data.
        return LoadNotifications(true, GetRequestReturnMode.CacheOnly);
    }

    private async Task DoNotificationClick(NotificationItemViewModel itemViewModel)
    {
        try
        {
            NotificationExtended notif = itemViewModel.Notification;
            IsLoading = true;
            // Only click actions with a post_id metadata entry need a post check; all other
            // notifications open their detail directly.
            if (notif.NotificationClickAction != null && notif.NotificationClickAction.Metadatas != null && notif.NotificationClickAction.Metadatas.ContainsKey("post_id"))
            {

                // ActivatePostNotifications opens the detail without fetching the post.
                if (notif.NotificationClickAction.ClickAction == NotificationClickActions.ActivatePostNotifications)
                {
                    await NotificationDetailService.Instance.ShowDetail(notif, CancellationToken);
                }
                else
                {
                    // The post_id value must parse as a Guid. Otherwise the constructor throws,
                    // the catch handles it, and the notification is not marked read.
                    Guid notificationPostId = new Guid(notif.NotificationClickAction.Metadatas["post_id"]);
                    var post = await PostService.Instance.GetByIdAsync(notificationPostId, CancellationToken);
                    // A missing, deleted or banned post shows an error toast instead of the
                    // detail, but the notification is still marked read below.
                    if (post == null || (post != null && (post.State == Eltaria.DataObject.Post.PostSocStateSdo.deleted || post.State == Eltaria.DataObject.Post.PostSocStateSdo.Banned))) 
                    {
                        Services.Notifications.ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, EmbeddedResources.Notifications.TxtPostOfNotificationUnavailableLabel, Services.Notifications.MvxMsgToast.ToastLength.Long);
                    }
                    else
                    {
                        await NotificationDetailService.Instance.ShowDetail(notif, CancellationToken);
                    }
                }
            }
            else
            {
                await NotificationDetailService.Instance.ShowDetail(notif, CancellationToken);
            }

            // Marking read comes after the detail has been handled. The local item turns read only
            // once the service call returns.
            await NotificationService.Instance.SetReadAsync(notif);
            IsLoading = false;
            itemViewModel.IsUnread = false;
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }

    private async Task DoDeleteNotification(NotificationItemViewModel notification)
    {
        try
        {
            // The item leaves the local list before the service delete. If the list becomes empty,
            // the empty state shows at once.
            Notifications.Remove(notification);
            if (!Notifications.Any())
            {
                NoNotifications = true;
            }

            // Raising change for the whole property makes bindings that hold the list refresh as
            // well.
            await RaisePropertyChanged(() => Notifications);
            IsBusy = true;

            await NotificationService.Instance.DeleteAsync(notification.Notification.Id, CancellationToken);
            IsNotificationsLoaded = true;
            IsBusy = false;
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }

    private async Task DoDeleteNotificationsCommand(List<Guid> notificationsIds)
    {
        // Both flags are set before the try block and cleared after it, so they reset even when
        // the service call throws.
        IsLoading = IsBusy = true;
        try
        {
            // Ids not found locally are skipped here, but the full id list, including those ids,
            // is still sent to DeleteListAsync.
            foreach (Guid i in notificationsIds)
            {
                NotificationItemViewModel item = Notifications.FirstOrDefault(n => n.Notification.Id == i);
                if (item == null)
                {
                    continue;
                }

                Notifications.Remove(item);
            }

            await RaisePropertyChanged(() => Notifications);

            if (!Notifications.Any())
            {
                NoNotifications = true;
            }
            
            await NotificationService.Instance.DeleteListAsync(notificationsIds, CancellationToken);
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
        
        IsLoading = IsBusy = false;
    }

    private async Task DoMarkAllAsUnread()
    {
        // A missing or empty list returns before IsLoading is set.
        if (Notifications == null || !Notifications.Any())
        {
            return;
        }
            
        IsLoading = true;

        try
        {
            List<NotificationExtended> notificationExtendeds = new List<NotificationExtended>();
            
            for (int i = 0; i < Notifications.Count; i++)
            {
                // Only unread items with a notification are collected and flipped to read locally.
                // For example, five items with two unread send two notifications to
                // SetReadListAsync.
                if (Notifications[i] == null || Notifications[i].Notification == null || !Notifications[i].IsUnread)
                {
                    continue;
                }

                notificationExtendeds.Add(Notifications[i].Notification);
                Notifications[i].IsUnread = false;
            }

            // Tricker property state change to refresh the UI
            IList<NotificationItemViewModel> unreadNotifs = Notifications;
            // Setting null first makes SetProperty see a change, because assigning the same list
            // instance again would raise nothing.
            Notifications = null;
            Notifications = unreadNotifs;
            // The items are already read locally before this call, so if it throws they stay shown
            // as read while ShouldShowMarkAllASRead keeps its old value.
            await NotificationService.Instance.SetReadListAsync(notificationExtendeds);
            ShouldShowMarkAllASRead = false;
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }

        IsLoading = false;
    }
}
