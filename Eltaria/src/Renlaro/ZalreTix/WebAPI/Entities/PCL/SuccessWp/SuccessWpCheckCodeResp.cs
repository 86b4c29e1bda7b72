/*
 * Answers a code check with an authorization flag, an optional admin flag and, when filled, the
 * user's details with the user's main company.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SuccessWp
{
    public class SuccessWpCheckCodeResp
    {
        /// <summary>
        /// Parameterless form for serializers and initializers; it leaves Version null.
        /// </summary>
        public SuccessWpCheckCodeResp()
        {
        }

        /// <summary>
        /// Sets Version to "1.1" along with the flag; IsAdmin and UserWp stay null until they are
        /// assigned.
        /// </summary>
        public SuccessWpCheckCodeResp(bool isAuthorized)
        {
            IsAuthorized = isAuthorized;
            Version = "1.1";
        }

        public string Version { get; set; }
        public bool IsAuthorized { get; set; }
        /// <summary>
        /// Nullable, so null means the admin state was not given, which is distinct from false.
        /// </summary>
        public bool? IsAdmin { get; set; }
        public SuccessWpMyUser UserWp { get; set; }
    }

    public class SuccessWpMyUser
    {
        public Guid UsrId { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
        public string DefaultCulture { get; set; }
        public string ProfileImageUrl { get; set; }

        public SuccessWpMyUserCompany MainCompany { get; set; }
    }

    public class SuccessWpMyUserCompany
    {
        public string CompanyName { get; set; }
        public string CompanyPermalink { get; set; }
        public string CompanyNetworkPermalink { get; set; }

        /// <summary>
        /// URL du logo de l'entreprise dans le CDN.
        /// </summary>
        /// <value>
        /// URL du logo de l'entreprise dans le CDN.
        /// </value>
        public string CompanyLogo { get; set; }

        public string CompanyUserRoleName { get; set; }
    }
}
