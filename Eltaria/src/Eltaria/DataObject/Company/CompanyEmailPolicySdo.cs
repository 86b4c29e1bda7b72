/*
 * Carries a company's email policy as plain data: allowed domains, allowed and forbidden user
 * grammar strings, and whitelisted users.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Company
{
    public class CompanyEmailPolicySdo
    {
        public IEnumerable<string> AllowedDomains { get; set; }

        public string AllowedUserGrammar { get; set; }

        public string ForbiddenUserGrammar { get; set; }

        public IEnumerable<LightWhitelistedUserSdo> WhitelistedUsers { get; set; }
    }
}
