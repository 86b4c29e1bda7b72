namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A user request form as listed.
    /// </summary>
    public class UserRequestFormListSdo
    {
    }
}
