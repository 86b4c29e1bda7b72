using System;
using System.Collections.Generic;
using Eltaria.DataObject.User.Profile;

namespace Eltaria.DataObject.User
{
    /// <summary>
    /// The signed-in user as the API returns it: identity, picture, points and rank, and the
    /// settings of their profile.
    /// </summary>
    public class UserSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Mail { get; set; }
        public string PhotoUrl { get; set; }
        public bool HasProfilePicture { get; set; }
        public int Points { get; set; }
        public int Rank { get; set; }
        public bool IsCompanyTrustedUser { get; set; }
        public string IanaTimezone { get; set; }
        public IList<string> UserNotificationTags { get; set; }
        public string CreatedContentLink { get; set; }
        public UserProfileSettingsSdo UserSettings { get; set; }
    }
}
