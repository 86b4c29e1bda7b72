using System;

namespace Eltaria.DataObject.User.UserAssistant
{
    /// <summary>
    /// An assistant of a user, or a user they assist, and the role held.
    /// </summary>
    public class UserAssistantSdo
    {
        public Guid UserId { get; set; }
        public string FullName { get; set; }
        public UserAssistantRole Role { get; set; }
    }
}
