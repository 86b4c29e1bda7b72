/*
 * Additional information section of a user detail page, under the AdditionalInformation key.
 */
using Eltaria.DataObject.User.Profile;
using System.Collections.Generic;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionAdditionalInformationSdo
        : UserDetailPageSectionSdo
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.AdditionalInformation;

        /// <summary>
        /// Maps each profile field to its text value.
        /// </summary>
        public Dictionary<UserProfileFieldsSdo, string> Informations { get; set; }
    }
}
