/*
 * One user row in a group listing, with join dates and a derived full name.
 */
using System;
namespace Eltaria.DataObject.UserGroup{
    public class UserGroupUserListSdo{
        public Guid Id { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        /// <summary>
        /// Concatenation turns a null part into an empty string, so a null Firstname with Lastname
        /// Doe gives " Doe".
        /// </summary>
        public string Fullname => Firstname + " " + Lastname;
        public string Email { get; set; }
        public DateTime CopJoinDate { get; set; }
        public DateTime GroupJoinDate { get; set; }
        public DateTime GroupLeaveDate { get; set; }
    }
}
