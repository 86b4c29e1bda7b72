/*
 * SCIM deactivation outcomes, including UserNotFound 2.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum ScimDeactivateResult
    {
        Success,
        Failed,
        UserNotFound
    }
}
