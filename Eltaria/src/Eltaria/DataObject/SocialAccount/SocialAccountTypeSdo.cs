/*
 * Social account kinds: Company 0, User 1, Official 2.
 */
namespace Eltaria.DataObject.SocialAccount
{
    public enum SocialAccountTypeSdo
    {
        Company,
        User,
        Official
    }
}
