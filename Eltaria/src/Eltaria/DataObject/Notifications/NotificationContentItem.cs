using System;

namespace Eltaria.DataObject.Notifications;

/// <summary>
/// Ties a content item and its source path to one notification.
/// </summary>
public class NotificationContentItem
{
    /// <summary>
    /// unique identifier identifying a notification in db
    /// </summary>
    public Guid NotificationId { get; set; }

    /// <summary>
    /// content's unique identifier
    /// </summary>
    public Guid ContentId { get; set; }

    /// <summary>
    /// content's source path
    /// </summary>
    public string Source { get; set; }
}
