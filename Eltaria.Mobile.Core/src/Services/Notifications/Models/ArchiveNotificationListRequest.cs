/*
 * Empty subclass naming the resilient POST request that archives a list of notifications, with a
 * NotificationAction payload.
 */
using Eltaria.DataObject.Notifications;
using Eltaria.Mobile.Core.Resilience.Models;

namespace Eltaria.Mobile.Core.Services.Notifications.Models;

public class ArchiveNotificationListRequest: BaseResilientPostRequest<NotificationAction>
{
    
}
