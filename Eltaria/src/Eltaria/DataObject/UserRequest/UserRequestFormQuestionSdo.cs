using System;

namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A question of a user request form.
    /// </summary>
    public class UserRequestFormQuestionSdo
    {
        public Guid Id { get; set; }
        public int Order { get; set; }
    }
}
