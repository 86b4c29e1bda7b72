/*
 * Has no members, so a list request carries no filter or paging criteria.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.AdminThirdPartyAuthProvider
{
    public class AdminThirdPartyAuthProviderListRequestSdo
    {
        public AdminThirdPartyAuthProviderListRequestSdo()
        {

        }
    }
}
