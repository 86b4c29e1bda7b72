using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Notifications;

public class NotificationAction
{
    /// <summary>
    /// unique identifier identifying a notificationReceived in db
    /// </summary>
    public Guid NotificationId { get; set; }
    /// <summary>
    /// Carries both a single id and a list, so one request can target one notification or many.
    /// </summary>
    public IList<Guid> NotificationIdList { get; set; }

    /// <summary>
    /// content's source path
    /// </summary>
    public string Source { get; set; }
}
