/*
 * Invalidates the forest cache and then opens the trees screen with its navigation flag set to
 * true. The cache call is awaited first, so the screen opens only after it completes.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Services.Forest;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Forest;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class MyTreesNotificationViewer : NotificationDetailViewer
{
    public override async Task ShowDetail(
        NotificationExtended notification,
        CancellationToken ct)
    {
        await ForestService.Instance.InvalidateForestCache();
        await NavigationService.Instance
                    .Navigate<MyTreesViewModel,
                              MyTreesViewModel.Navigation>(new MyTreesViewModel.Navigation(true));
    }
}
