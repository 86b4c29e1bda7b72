/*
 * Plain data holder for a user's identifier, name strings and email, with settable properties and
 * no logic or validation.
 */
using System;
namespace Eltaria.DataObject.User
{
    /// <summary>
    /// Minimal user entry for list display.
    /// </summary>
    public class UserListItemSdo
    {
        public Guid UsrId { get; set; }

        /// <summary>
        /// Stored independently of Firstname and Lastname; nothing here derives it from them or
        /// keeps the three in step.
        /// </summary>
        public string FullName { get; set; }

        public string Username { get; set; }

        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public string Email { get; set; }
    }
}
