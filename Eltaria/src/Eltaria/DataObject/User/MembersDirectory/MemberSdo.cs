/*
 * Abstract base for a directory member. It holds contact and profile fields, admin flag, ranking,
 * points, groups, trees and licence type. Newtonsoft.Json uses MemberConverter for this type.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Eltaria.DataObject.JsonConverters.Members;
using Eltaria.DataObject.UserGroup;

namespace Eltaria.DataObject.User.MembersDirectory
{
    [JsonConverter(typeof(MemberConverter))]
    public abstract class MemberSdo
    {
        public Guid Id { get; set; }
        public string Email { get; set; }
        public DateTime RegistrationDate { get; set; }

        public string Firstname { get; set; }
        public string Lastname { get; set; }
        /// <summary>
        /// Computed and read-only. A null Lastname leaves a trailing space; for example, Firstname
        /// "Ada" gives "Ada ".
        /// </summary>
        public string Fullname => $"{Firstname} {Lastname}";

        public MemberViewType Type { get; set; }
        public bool IsAdmin { get; set; }
        public string Country { get; set; }
        public string JobTitle { get; set; }
        public string PhoneNumber { get; set; }
        public string WebsiteUrl { get; set; }
        public int Ranking { get; set; }
        public int Points { get; set; }
        public List<UserGroupForSelectorSdo> Groups { get; set; }
        public int Trees { get; set; }
        public DateTime? Birthday { get; set; }
        public DateTime? HiringDate { get; set; }
        public string Pronouns { get; set; }
        public UserLicenceTypeSdo UserType { get; set; }
    }
}
