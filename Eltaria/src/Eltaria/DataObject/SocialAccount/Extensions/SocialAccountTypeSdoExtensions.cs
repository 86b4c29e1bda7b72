/*
 * IsUserType is true only for SocialAccountTypeSdo.User; every other value gives false.
 */
namespace Eltaria.DataObject.SocialAccount.Extensions
{
    public static class SocialAccountTypeSdoExtensions
    {
        public static bool IsUserType(this SocialAccountTypeSdo soaType)
        {
            return soaType.Equals(SocialAccountTypeSdo.User);
        }
    }
}
