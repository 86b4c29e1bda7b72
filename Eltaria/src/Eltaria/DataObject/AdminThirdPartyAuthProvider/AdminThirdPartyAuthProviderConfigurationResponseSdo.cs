/*
 * Has no members, and its explicit constructor does nothing.
 */
namespace Eltaria.DataObject.AdminThirdPartyAuthProvider
{
    public class AdminThirdPartyAuthProviderConfigurationResponseSdo
    {
        public AdminThirdPartyAuthProviderConfigurationResponseSdo()
        {

        }
    }
}
