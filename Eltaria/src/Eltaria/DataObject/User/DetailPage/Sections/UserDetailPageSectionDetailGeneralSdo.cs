/*
 * General section of a user detail page: identity, email, picture, summary, latest badge,
 * languages, company name, job title, pronouns and registration date. It also carries flags for
 * email display, reliability, blocking, reporting and whether extra information exists.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Badge;

namespace Eltaria.DataObject.User.DetailPage.Sections
{

    public class UserDetailPageSectionDetailGeneralSdo : UserDetailPageSectionDetailSdo
    {
        public Guid UsrId { get; set; }

        public Guid CopId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Joins the names with a space; a null part joins as empty, leaving a leading or trailing
        /// space.
        /// </summary>
        public string DisplayName => FirstName + " " + LastName;

        public string Picture { get; set; }

        public UserSummarySdo UserSummary { get; set; }

        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.General;

        public MyBadgeSdo LastBadge { get; set; }

        public bool IsUserEmailDisplayAccepted { get; set; }

        public bool IsReliableUser { get; set; }

        public List<string> UserLanguages { get; set; }

        public string FromCopName { get; set; }

        public string JobTitle { get; set; }

        /// <summary>
        /// Nullable, so the registration date may be absent.
        /// </summary>
        public DateTime? RegistrationDate { get; set; }

        public bool HasAdditionalInformation { get; set; }

        public bool IsBlocked { get; set; }

        public bool IsReported { get; set; }

        public string Pronouns { get; set; }
    }
}
