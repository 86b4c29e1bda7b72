using System;

namespace Eltaria.DataObject.User
{
    /// <summary>
    /// A user in short: id and full name.
    /// </summary>
    public class UserLightSdo
    {
        public Guid Id { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
    }
}
