/*
 * Sends any notification of this kind to the user profile screen with RedirectToBonuslyDetail set;
 * the notification's content and the cancellation token are not used.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class BonuslyDetailViewer : NotificationDetailViewer {
    public override async Task ShowDetail(NotificationExtended notification, CancellationToken ct) {
            await NavigationService.Instance.Navigate<NewUserProfileViewModel, NewUserProfileViewModel.Navigation>(new NewUserProfileViewModel.Navigation {
                RedirectToBonuslyDetail = true
            });
    }
}
