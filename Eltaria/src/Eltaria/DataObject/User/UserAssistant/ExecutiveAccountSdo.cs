namespace Eltaria.DataObject.User.UserAssistant
{
    /// <summary>
    /// A social account of an executive the user may share for.
    /// </summary>
    public class ExecutiveAccountSdo
    {
    }
}
