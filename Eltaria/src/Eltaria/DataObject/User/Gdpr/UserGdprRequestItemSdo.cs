/*
 * One GDPR request row: the requesting user and their state, the handling admin, dates, request
 * type and any refusal reason.
 */
using System;

using Eltaria.DataObject.PermissionScope;

namespace Eltaria.DataObject.User.Gdpr
{
    public class UserGdprRequestItemSdo
    {
        public UserGdprRequestItemSdo() { }
        public Guid Id { get; set; }
        public GdprRequestStatusSdo Status { get; set; }
        public UserLightSdo User { get; set; }
        public UserStateSdo UserState { get; set; }
        /// <summary>
        /// Computed from UserState with no setter, so it always matches the current state.
        /// </summary>
        public bool UserIsAnonymized => UserState == UserStateSdo.Anonymized;
        public DateTime ImportDate { get; set; }
        public UserLightSdo Admin { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime? ProcessedDate { get; set; }
        public GdprRequestTypeSdo RequestType { get; set; }
        public string RefusalReason { get; set; }
    }
}
