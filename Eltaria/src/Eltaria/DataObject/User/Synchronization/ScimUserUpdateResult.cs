/*
 * SCIM user update outcome: Completed 0 or Failed 1.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum ScimUserUpdateResult
    {
        Completed = 0,
        Failed = 1
    }
}
