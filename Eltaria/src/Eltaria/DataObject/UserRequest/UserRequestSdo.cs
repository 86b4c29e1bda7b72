namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A user request in detail.
    /// </summary>
    public class UserRequestSdo
    {
    }
}
