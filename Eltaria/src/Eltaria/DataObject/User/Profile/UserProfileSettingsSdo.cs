/*
 * Carries a user's profile values: names, picture, culture, phone, job title, address, recovery
 * email, website, biography, group selections and personal dates. Many members match
 * UserProfileSdo in name and type. The empty constructor leaves Groups, Address and every nullable
 * value null.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.UserGroup;

namespace Eltaria.DataObject.User.Profile
{
    public class UserProfileSettingsSdo
    {
        public string ProfilePictureUrl { get; set; }
        public Guid? ProfilePictureId { get; set; }
        public string DefaultCulture { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string PhoneCode { get; set; }
        public string JobTitle { get; set; }
        public UserAddressSdo Address { get; set; }
        public string RecoveryEmail { get; set; }

        public string WebsiteUrl { get; set; }
        public string Biography { get; set; }
        public List<UserGroupForSelectorSdo> Groups { get; set; }

        public string Pronouns { get; set; }
        public DateTime? Birthday { get; set; }
        public DateTime? HiringDate { get; set; }

        public UserProfileSettingsSdo()
        {
        }
    }
}
