/*
 * Opens the badge detail screen for a badge notification. It reads badge_id from the click-action
 * metadata, publishes a message switching the admin display off, then awaits navigation with that
 * badge id. Any failure, including a malformed id, is logged and swallowed.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Badges;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers {
    internal class BadgeDetailViewer : NotificationDetailViewer {
        public override async Task ShowDetail(NotificationExtended notification, CancellationToken ct) {
            try {
                var guidBadge = new Guid(notification.NotificationClickAction.Metadatas["badge_id"]);
                // This runs only after the id parsed, so a bad id changes neither the admin
                // display nor the screen.
                EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, false));
                await NavigationService.Instance.Navigate<BadgeDetailViewModel, BadgeDetailViewModel.Navigation>(new BadgeDetailViewModel.Navigation {
                    BadgeId = guidBadge
                });

            } catch (Exception ex) {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
