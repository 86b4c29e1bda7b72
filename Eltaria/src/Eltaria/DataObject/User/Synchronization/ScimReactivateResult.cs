/*
 * SCIM reactivation outcomes, from Success 0 to UserNotFound 4.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum ScimReactivateResult
    {
        Success,
        AlreadyActif,
        NotFoundOnTheCompany,
        Error,
        UserNotFound
    }
}
