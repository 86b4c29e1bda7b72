/*
 * Opens the notification's external_url metadata value in the web browser and finishes at once. It
 * does nothing when the click action, its metadata, the key or the value is missing or empty.
 */
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.CrossPlugins;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal class GoToExternalUrlViewer : NotificationDetailViewer
{
    public override Task ShowDetail(NotificationExtended notification, CancellationToken ct)
    {
        if (notification.NotificationClickAction?.Metadatas != null && notification.NotificationClickAction.Metadatas.ContainsKey("external_url"))
        {
			var url = notification.NotificationClickAction.Metadatas["external_url"];
            if (!string.IsNullOrEmpty(url))
            {
                XService.Instance.WebBrowser.ShowWebPage(url);
            }
        }
        // The browser call is not awaited, so a completed task is returned right away.
        return Task.CompletedTask;
    }
}
