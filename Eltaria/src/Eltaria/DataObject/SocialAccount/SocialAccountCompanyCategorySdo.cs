/*
 * Company account categories: INTERNAL 0, EXTERNAL 1.
 */
namespace Eltaria.DataObject.SocialAccount
{
    public enum SocialAccountCompanyCategorySdo
    {
        INTERNAL,
        EXTERNAL
    }
}
