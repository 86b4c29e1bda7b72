/*
 * Treats each deactivation type whose underlying integer is 3 or below as a company type.
 */
namespace Eltaria.DataObject.SocialAccount
{
    public static class SocialAccountDeactivationTypeExtensions
    {
        public static bool IsCompany(this SocialAccountDeactivationTypeSdo deactivationType)
        {
            return (int) deactivationType <= 3;
        }
    }
}
