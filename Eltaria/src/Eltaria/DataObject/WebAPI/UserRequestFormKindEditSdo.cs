namespace Eltaria.DataObject.WebAPI
{
    /// <summary>
    /// The texts of a kind of user request forms in one culture.
    /// </summary>
    public class UserRequestFormKindEditSdo
    {
    }
}
