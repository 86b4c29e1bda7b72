/*
 * User identity fields together with grant details: flags for automatic, group and admin grants,
 * the group's name, the grantor and an optional grant date.
 */
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.Moderation
{
    public class ReliableUserSdo
    {
        public Guid Id { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Email { get; set; }

        public bool IsAutomaticGrant { get; set; }
        public bool IsGroupGrant { get; set; }
        public string GroupName { get; set; }
        public bool IsAdmin { get; set; }
        public UserLightSdo Grantor { get; set; }
        public DateTime? GrantDate { get; set; }
    }
}
