/*
 * Hides the admin display and then navigates to the general notification detail screen, passing it
 * the whole notification and the cancellation token.
 */
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class GeneralNotifDetailViewer : NotificationDetailViewer
{
    public override async Task ShowDetail(
        NotificationExtended notification,
        CancellationToken ct)
    {
        // Published first, so the toggle is sent before the navigation starts.
        EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, shouldShowAdminDisplay: false));
        // No metadata is read here; the detail screen gets the notification unchanged.
        await NavigationService.Instance
                    .Navigate<GeneralNotificationDetailViewModel,
                              GeneralNotificationDetailViewModel.Navigation>
                              (new GeneralNotificationDetailViewModel.Navigation(notification), cancellationToken: ct);
    }
}
