using System;

namespace Eltaria.DataObject.User
{
    /// <summary>
    /// A user with what is needed to show their picture.
    /// </summary>
    public class UserPicSdo
    {
        public Guid Id { get; set; }
        public string FullName { get; set; }
    }
}
