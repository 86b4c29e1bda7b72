/*
 * SCIM anonymization outcome: Success 0 or Failed 1.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum ScimAnonymizeResult
    {
        Success,
        Failed
    }
}
