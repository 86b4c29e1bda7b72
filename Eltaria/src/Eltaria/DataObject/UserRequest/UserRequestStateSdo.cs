/*
 * States of a user request; New is 0, which makes it the default value.
 */
namespace Eltaria.DataObject.UserRequest
{
    public enum UserRequestStateSdo
    {
        /// <summary>
        /// New state
        /// </summary>
        New = 0,
        InProgress = 1,
        Pending = 2,
        Closed = 3,
        Updated = 4
    }
}
