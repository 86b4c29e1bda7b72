/*
 * Empty subclass naming the resilient POST request that marks a notification as read, with a
 * NotificationAction payload.
 */
using Eltaria.DataObject.Notifications;
using Eltaria.Mobile.Core.Resilience.Models;

namespace Eltaria.Mobile.Core.Services.Notifications.Models
{
    public class SetNotificationReadRequest: BaseResilientPostRequest<NotificationAction>
    {
    }
}
