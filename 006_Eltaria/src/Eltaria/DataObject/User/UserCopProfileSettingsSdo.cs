namespace Eltaria.DataObject.User
{
    /// <summary>
    /// What a member of the company may show on their profile.
    /// </summary>
    public class UserCopProfileSettingsSdo
    {
    }
}
