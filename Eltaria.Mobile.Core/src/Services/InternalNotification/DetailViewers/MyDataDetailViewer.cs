/*
 * Opens the profile data editing screen without reading the notification, and returns the
 * navigation task directly instead of awaiting it.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class MyDataDetailViewer : NotificationDetailViewer
{
    public override Task ShowDetail(
        NotificationExtended notification,
        CancellationToken ct)
    {
        return NavigationService.Instance
                    .Navigate<NewUserProfileEditDatasViewModel>();
    }
}
