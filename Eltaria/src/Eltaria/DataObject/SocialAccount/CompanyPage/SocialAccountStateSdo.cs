/*
 * Account validity states; VALID is 0, the value of an unset field.
 */
namespace Eltaria.DataObject.SocialAccount.CompanyPage
{
    public enum SocialAccountStateSdo
    {
        VALID,
        SOON_EXPIRED,
        EXPIRED
    }
}
