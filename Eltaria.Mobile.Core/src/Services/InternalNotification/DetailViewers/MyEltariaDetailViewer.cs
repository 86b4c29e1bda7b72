/*
 * Takes the user to the company's own channel after a notification action, using a different route
 * on each platform. On iOS it changes the presentation with a go-back hint that names the home and
 * notifications view models. On other platforms it hides the admin display and publishes a message
 * that loads the channel named by the current company's identifier.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Messenging.UserNotifications;
using Eltaria.Mobile.Core.PresentationHints;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class MyEltariaDetailViewer : NotificationDetailViewer
{
    public override async Task ShowDetail(
        NotificationExtended notification,
        CancellationToken ct)
    {
        if (EltariaApp.Instance.CurrentDevice.IsIos)
        {
            await NavigationService
                .Instance
                .ChangePresentation(
                    new GoBackToPresentationHint(
                        typeof(HomeViewModel),
                        typeof(NotificationsViewModel)));
        }
        else
        {
            // Only this non-iOS path hides the admin display, and it does so before asking for the
            // channel to load.
            EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, shouldShowAdminDisplay: false));
            EltariaMvxMessenger.Instance.Publish(
                new LoadChannelMessage(
                    this,
                    EltariaApp.Instance.CurrentCompany.MyEltariaIdentifier));
        }
    }
}
