using System;
namespace Eltaria.DataObject.User.Channel
{
    /// <summary>
    /// Minimal user entry for list display.
    /// </summary>
    public class UserListItemSdo
    {
        public Guid UsrId { get; set; }

        public string FullName { get; set; }

        public string Username { get; set; }
    }
}
