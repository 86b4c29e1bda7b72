/*
 * A flat row of member data for an export. It holds profile fields, account and deactivation
 * state, notification settings, activity dates, licence type and personal fields.
 */
using System;

using Eltaria.DataObject.UserOrganization;

namespace Eltaria.DataObject.User.MembersDirectory
{
    public class MemberExportSdo
    {
        public string CopPermalink { get; set; }
        public string Lastname { get; set; }
        public string Firstname { get; set; }
        public string Username { get; set; }
        public bool Activated { get; set; }
        public bool IsNotifActivityOn { get; set; }
        public bool IsNotifNewsletterOn { get; set; }
        public int NbSocialAccountsConnected { get; set; }
        public string DisabledBy { get; set; }
        public DateTime InscriptionDate { get; set; }
        public DateTime LatestActivityDate { get; set; }
        public DateTime LatestEngagingActivityDate { get; set; }
        public Guid UsrId { get; set; }
        /// <summary>
        /// Nullable dates such as DisabledAt, PictureUpdatDate, Birthday and HiringDate may be
        /// absent. The non-nullable dates always hold a value, and that value is DateTime.MinValue
        /// if they are never set.
        /// </summary>
        public DateTime? DisabledAt { get; set; }
        public bool IsExternal { get; set; }
        public string Role { get; set; }
        public bool HasProfilePicture { get; set; }
        public bool HasBio { get; set; }
        public DateTime LatestMobileActivity { get; set; }
        public DateTime LastUpdate { get; set; }
        public DateTime? PictureUpdatDate { get; set; }
        public Guid AgentId { get; set; }
        public bool IsFakeEmail { get; set; }
        public string Email { get; set; }
        public bool IsDisabledByContentBot { get; set; }
        /// <summary>
        /// Nullable, so a member may have no deactivation type at all.
        /// </summary>
        public UserOrganizationDeactivationTypeSdo? DeactivationType { get; set; }
        public string LicenceType { get; set; }
        public string Culture { get; set; }
        public string Pronouns { get; set; }
        public DateTime? Birthday { get; set; }
        public DateTime? HiringDate { get; set; }
    }
}
