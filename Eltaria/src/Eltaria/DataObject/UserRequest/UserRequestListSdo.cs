namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A user request as listed.
    /// </summary>
    public class UserRequestListSdo
    {
    }
}
