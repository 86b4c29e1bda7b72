/*
 * Pairs one imported column value with a ForceUpdate flag that, unlike the configuration's, cannot
 * be null.
 */
namespace Eltaria.DataObject.User.Synchronization.Configurations
{
    public class UserSynchronizationColumnValueSdo
    {
        public string Value { get; set; }
        public bool ForceUpdate { get; set; }
    }
}
