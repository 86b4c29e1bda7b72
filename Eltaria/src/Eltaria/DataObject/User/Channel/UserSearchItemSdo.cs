/*
 * Carries a user's id, first name, last name and username as one search result item.
 */
using System;
namespace Eltaria.DataObject.User.Channel
{
    public class UserSearchItemSdo
    {
        public Guid id { get; set; }

        public string firstname { get; set; }

        public string lastname { get; set; }

        public string username { get; set; }
    }
}
