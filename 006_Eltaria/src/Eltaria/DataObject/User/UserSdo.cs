using System;

namespace Eltaria.DataObject.User
{
    /// <summary>
    /// The signed-in user as the API returns it.
    /// </summary>
    public class UserSdo
    {
        public Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Mail { get; set; }
        public string CreatedContentLink { get; set; }
    }
}
