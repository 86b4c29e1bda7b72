/*
 * Opens the challenge detail screen for a challenge notification, switching the admin display off
 * first and passing the cancellation token on to navigation.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers {
    internal class ChallengeDetailViewer : NotificationDetailViewer {
        public override async Task ShowDetail(NotificationExtended notification, CancellationToken ct) {
            // Nothing is caught here, and the id is parsed only after the admin display was
            // switched off. An id that Guid.Parse rejects therefore makes the returned task fail
            // with that change already made.
            var challengeId = notification.NotificationClickAction.Metadatas["challenge_id"];
            EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, false));
            await NavigationService.Instance.Navigate<ChallengeDetailViewModel, ChallengeDetailViewModel.Navigation>(new ChallengeDetailViewModel.Navigation {
                ChallengeId = Guid.Parse(challengeId)
            }, default, cancellationToken: ct);
        }
    }
}
