/*
 * Account deletion modes: none 0, by request 1, instant 2.
 */
namespace Eltaria.DataObject.User.Gdpr
{
    public enum PrivacyDeletionModeSdo
    {
        none = 0,
        request = 1,
        instant = 2
    }
}
