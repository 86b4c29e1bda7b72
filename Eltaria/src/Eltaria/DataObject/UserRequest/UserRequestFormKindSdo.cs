namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A kind (category) of user request forms.
    /// </summary>
    public class UserRequestFormKindSdo
    {
    }
}
