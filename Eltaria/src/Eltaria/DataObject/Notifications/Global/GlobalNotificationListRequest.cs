/*
 * Describes one page of the global notification list, with optional filters, sortings and an
 * audience restriction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Notifications.Global;

public class GlobalNotificationListRequest
{
    /// <summary>
    /// Validation attributes accept 1 to 100 for both the page number and the page size; defaults
    /// are page 1 of 20.
    /// </summary>
    [Range(1, 100)]
    public int Page { get; set; } = 1;

    [Range(1, 100)]
    public int Count { get; set; } = 20;

    public List<GlobalNotificationListFilterSdo> FilteringList { get; set; } = new List<GlobalNotificationListFilterSdo>();

    public List<GlobalNotificationListSortingSdo> SortingList { get; set; } = new List<GlobalNotificationListSortingSdo>();
    public Guid? AudienceId { get; set; }
}
