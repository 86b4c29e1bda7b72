/*
 * Gives a source column name, with an optional nullable force-update flag.
 */
namespace Eltaria.DataObject.User.Synchronization.Configurations
{
    public class UserSynchronizationColumnConfigurationSdo
    {
        public string Name { get; set; }
        public bool? ForceUpdate { get; set; }
    }
}
