/*
 * Hides the admin display and opens the not-supported notification detail screen with the whole
 * notification and the cancellation token. It returns the navigation task directly instead of
 * awaiting it.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class NotSupportedNotificationDetailViewer : NotificationDetailViewer
{
    public override Task ShowDetail(
        NotificationExtended notification,
        CancellationToken ct)
    {
        // The toggle is published before the navigation task is created.
        EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, shouldShowAdminDisplay: false));
        return NavigationService.Instance
                    .Navigate<NotSupportedNotificationDetailViewModel,
                              NotSupportedNotificationDetailViewModel.Navigation>
                              (new NotSupportedNotificationDetailViewModel.Navigation(notification), cancellationToken: ct);
    }
}
