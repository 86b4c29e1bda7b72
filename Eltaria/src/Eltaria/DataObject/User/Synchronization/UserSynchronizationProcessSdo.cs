namespace Eltaria.DataObject.User.Synchronization
{
    /// <summary>
    /// One run of the user synchronization.
    /// </summary>
    public class UserSynchronizationProcessSdo
    {
    }
}
