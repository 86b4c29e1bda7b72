/*
 * Origin of a user anonymization. Unknown is -1, so the default value 0 is GdprAPI.
 */
namespace Eltaria.DataObject.User.Anonymize
{
    public enum UserAnonymizeOriginSdo
    {
        Unknown = -1,
        GdprAPI = 0,
        GdprRequest = 1,
        Sync = 2,
        BO = 3,
        CompanyCleaner = 4,
        AdminFastAnonymize = 5,
        UserDeactivation = 6,
        Scim = 7
    }
}
