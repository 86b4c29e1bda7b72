/*
 * Base type for notification viewers: each subclass overrides one asynchronous call that reacts to
 * a notification's click action.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers;

internal abstract class NotificationDetailViewer
{
    public abstract Task ShowDetail(NotificationExtended notification, CancellationToken ct);
}
