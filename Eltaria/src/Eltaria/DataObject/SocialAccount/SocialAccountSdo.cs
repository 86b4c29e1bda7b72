/*
 * Social account details with owner picture info and an admin flag. Every string property starts
 * as an empty string instead of null, so a new instance reads "" until it is set.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.SocialAccount
{
    public class SocialAccountSdo
    {
        public Guid Id { get; set; }
        public string Key { get; set; } = "";
        public string SocialAccount { get; set; } = "";
        public string SocialAccountName { get; set; } = "";
        public string SocialAccountDisplayName { get; set; } = "";
        public string AccountProfilePicture { get; set; } = "";
        public string AccountUrl { get; set; } = "";
        public string Description { get; set; } = "";
        public string Source { get; set; } = "";
        public string Title { get; set; } = "";
        /// <summary>
        /// This property has no initializer, so it is DateTime.MinValue until set.
        /// </summary>
        public DateTime CreateAt { get; set; }
        public bool IsAdminUser { get; set; }
        public UserPicSdo Owner { get; set; }
    }
}
