/*
 * Holds usage policies plus a group-mode flag; IsValid checks the list, and ValidationErrorKey
 * chooses between two message keys based on IsGroupMode.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Legal;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Legal
{
    public class UpdateUsagePolicyRequest
    {
        public List<UsagePolicyAdminSdo> UsagePolicies { get; set; } = new List<UsagePolicyAdminSdo>();
        public bool IsGroupMode { get; set; }

        public string ValidationErrorKey()
        {
            return IsGroupMode ? "ADMIN_USAGEPOLICY_VALIDATION_GROUPS" : "ADMIN_USAGEPOLICY_VALIDATION";
        }

        /// <summary>
        /// An empty list is valid; otherwise every policy needs non-blank Culture and Content, and
        /// exactly one must be IsDefault. Example: two defaults fail at the second one, and no
        /// default fails at the final return.
        /// </summary>
        public bool IsValid()
        {
            if(!UsagePolicies.Any())
                return true;

            bool foundCurrentDefault = false;

            foreach (var usagePolicy in UsagePolicies)
            {
                // Each policy must be assigned to a language (culture) and contain text
                if (usagePolicy.IsDefault)
                {
                    if(foundCurrentDefault)
                        return false;

                    foundCurrentDefault = true;
                }

                if (string.IsNullOrWhiteSpace(usagePolicy.Culture) || string.IsNullOrWhiteSpace(usagePolicy.Content))
                    return false;
            }

            return foundCurrentDefault;
        }
    }
}
