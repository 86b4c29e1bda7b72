/*
 * Member id and names, with Fullname joining them by a space.
 */
using System;

namespace Eltaria.DataObject.User.MembersDirectory
{
    public class MemberLightSdo
    {
        public Guid Id { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }

        public string Fullname => $"{Firstname} {Lastname}";
    }
}
