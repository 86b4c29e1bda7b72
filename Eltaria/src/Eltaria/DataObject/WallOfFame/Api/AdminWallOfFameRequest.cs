/*
 * Defines the request objects for the wall of fame API: a paged admin list with an upper limit on
 * page size, a batch of position changes, and list and detail requests for the badge wall. The
 * list and detail requests also carry the caller's context. Both read and write their group id
 * through a nested endpoint request.
 */
using Eltaria.DataObject.ApiClients;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WallOfFame.Api
{
    /// <summary>
    /// Paging input for the admin list, where Page counts from 1 and Count defaults to 20 rows.
    /// </summary>
    public class AdminWallOfFameListRequestSdo
    {
        /// <summary>
        /// One-based index of page
        /// </summary>
        public int Page { get; set; } = 1;
        /// <summary>
        /// The number of records to be returned
        /// </summary>
        public int Count { get; set; } = 20;

        public AdminWallOfFameListRequestSdo()
        {
        }

        public Guid? AudienceId { get; set; }

        /// <summary>
        /// Only Count is checked, so 50 passes and 51 throws the exception built by the caller's
        /// factory. Page and zero or negative counts pass unchanged.
        /// </summary>
        public void Valid(Func<Exception> argumentException)
        {
            if (this.Count > 50)
            {
                throw argumentException();
            }
        }
    }

    /// <summary>
    /// Carries a batch of moves, each pairing a wall of fame id with its new position.
    /// </summary>
    public class AdminWallOfFameUpdatePositionRequestSdo
    {
        public List<AdminWallOfFameUpdatePositionRequestItemSdo> MovedWallOfFames { get; set; }

        public AdminWallOfFameUpdatePositionRequestSdo()
        {
        }
    }

    public class AdminWallOfFameUpdatePositionRequestItemSdo
    {
        public Guid WofId { get; set; }
        public int Position { get; set; }

        public AdminWallOfFameUpdatePositionRequestItemSdo()
        {
        }
    }

    public class BadgeWallOfFameListRequestSdo
    {
        public BadgeWallOfFameListRequestSdo() { }
        public Guid WofId { get; set; }
        public Guid CopId { get; set; }
        public Guid CurrentUserId { get; set; }
        public bool IsCurrentUserAdminOnCurrentCopId { get; set; }
        public string UserCulture { get; set; }
        public DataObject.ApiClients.DeviceName DeviceName { get; set; }
        public string CurrentVersion { get; set; }
        /// <summary>
        /// DeviceName is a value type, so there is no null case here and the check is delegated to
        /// it.
        /// </summary>
        public bool IsMobile() { return DeviceName.IsMobile(); }

        /// <summary>
        /// Returns null when no endpoint request is attached.
        /// </summary>
        public Guid? GroupId() { return EnpointRequest?.GroupId; }
        /// <summary>
        /// Writes into the nested endpoint request, so EnpointRequest must be assigned first or
        /// this throws a NullReferenceException.
        /// </summary>
        public void SetGroupId(Guid grpId) { this.EnpointRequest.GroupId = grpId; }
        public WallOfFameEndpointRequestSdo EnpointRequest { get; set; }
    }

    public class BadgeWallOfFameDetailRequestSdo
    {
        public BadgeWallOfFameDetailRequestSdo() { }
        public Guid CopId { get; set; }
        public Guid CurrentUserId { get; set; }
        public bool IsCurrentUserAdminOnCurrentCopId { get; set; }
        public string UserCulture { get; set; }
        public DataObject.ApiClients.DeviceName DeviceName { get; set; }
        public string CurrentVersion { get; set; }
        public bool IsMobile() { return DeviceName.IsMobile(); }

        public Guid? GroupId() { return EnpointRequest?.GroupId; }
        public void SetGroupId(Guid grpId) { this.EnpointRequest.GroupId = grpId; }
        public WallOfFameEndpointRequestSdo EnpointRequest { get; set; }
        public Guid WofId { get; set; }
        public string PodiumKey { get; set; }

        /// <summary>
        /// True when PodiumKey starts with the interpolated text of WallOfFameItemTypeSdo.Badge,
        /// and false for a null key.
        /// </summary>
        public bool IsBadgeRequest() { return this.PodiumKey?.StartsWith($"{WallOfFameItemTypeSdo.Badge}") ?? false; }
    }
}
