/*
 * Fetches the kudos named by the userkudos_id metadata and opens its detail screen. It does this
 * only when the response exists, reports success and contains a kudos record.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Services.Kudos;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class KudosDetailViewer : NotificationDetailViewer
{
    public override async Task ShowDetail(
        NotificationExtended notification,
        CancellationToken ct)
    {
        // The indexer throws if the key is absent, and nothing here catches that, so the error
        // goes to the caller.
        var kudoid = notification.NotificationClickAction.Metadatas["userkudos_id"];
        var kudosDetail = await KudosService.Instance.GetKudoDetail(kudoid, ct);
        // A failed, empty or null response ends the method without navigating and without logging.
        if (kudosDetail != null && kudosDetail.Success && kudosDetail.UserKudos != null)
        {
            await NavigationService.Instance
                       .Navigate<KudosDetailViewModel,
                                 KudosDetailViewModel.Navigation>
                                 (new KudosDetailViewModel.Navigation(kudosDetail.UserKudos));
        }
    }
}
