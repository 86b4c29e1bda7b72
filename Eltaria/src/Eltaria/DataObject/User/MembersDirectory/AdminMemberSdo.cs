/*
 * Admin view of a directory member that adds account status, deactivation details and planned
 * anonymization to the shared member fields. Its constructor sets the view type to Admin.
 */
using Eltaria.DataObject.UserOrganization;
using System;

namespace Eltaria.DataObject.User.MembersDirectory
{
    public class AdminMemberSdo : MemberSdo
    {
        public AdminMemberSdo()
        {
            Type = MemberViewType.Admin;
        }

        public bool IsBsAdmin { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsExternal { get; set; }
        public DateTime? DeactivationDate { get; set; }
        public DateTime? LastActivityDate { get; set; }
        public Guid? DisabledByAdminId { get; set; }
        public string DisabledByAdminLastname { get; set; }
        public string DisabledByAdminFirstname { get; set; }
        public UserOrganizationDeactivationTypeSdo? DeactivationType { get; set; }
        public DateTime? AnonymizeDate { get; set; }
        /// <summary>
        /// This value is derived, not stored: it is true exactly when AnonymizeDate has a value, so
        /// clearing that date also clears the plan.
        /// </summary>
        public bool AnonymizeIsPlanned => AnonymizeDate.HasValue;
    }
}
