namespace Eltaria.DataObject.User.Synchronization.Configurations
{
    /// <summary>
    /// How one group is synchronized.
    /// </summary>
    public class UserSynchronizationGroupConfigurationSdo
    {
    }
}
