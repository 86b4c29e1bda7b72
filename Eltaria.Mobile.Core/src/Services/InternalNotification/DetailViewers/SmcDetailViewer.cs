/*
 * Opens the SMC screen for the project whose id is stored under smcproject_id in the
 * notification's click-action metadata.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.SMC;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class SmcDetailViewer : NotificationDetailViewer
{
    public override async Task ShowDetail(
        NotificationExtended notification,
        CancellationToken ct)
    {
        // A missing key or a malformed id throws here, and nothing in this method catches it, so
        // the caller gets the exception.
        var projectId =
           System.Guid.Parse(
               notification.NotificationClickAction.Metadatas["smcproject_id"]);

        await NavigationService.Instance
                    .Navigate<SMCViewModel,
                              SMCViewModel.SMCNavigation>
                              (new SMCViewModel.SMCNavigation() { ProjectId = projectId });
    }
}
