namespace Eltaria.DataObject.User
{
    /// <summary>
    /// Display setting of one field of the members directory.
    /// </summary>
    public class UserDirectoryFieldSettingsSdo
    {
    }
}
