namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A manager of the requests a form receives.
    /// </summary>
    public class UserRequestFormManagerSdo
    {
    }
}
