/*
 * Operations in user synchronization, from New 0 to Synchronize 4.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum UserSynchronizationOperationSdo
    {
        New = 0,
        Update = 1,
        Deactivate = 2,
        Delete = 3,
        Synchronize = 4
    }
}
