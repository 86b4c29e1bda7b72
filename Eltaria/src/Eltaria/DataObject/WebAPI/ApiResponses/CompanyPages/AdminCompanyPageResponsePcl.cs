/*
 * Controller response for an admin company-page screen that combines stored data (network,
 * channels, pages, social accounts, cultures) with computed flags that decide which form to show.
 * Two stored values drive the computed properties: TokenState and CanManagePages. TokenIsValid and
 * TokenWillExpireSoon each compare TokenState with one enum value. DisplayPermissionForm is the
 * negation of CanManagePages, and DisplayConnectForm combines both.
 */
using System.Collections.Generic;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

using Eltaria.DataObject.Common;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.SocialAccount;
using Eltaria.DataObject.SocialAccount.CompanyPage;
using Eltaria.DataObject.SocialNetwork;


namespace Eltaria.DataObject.WebAPI.ApiResponses.CompanyPages
{
    public class AdminCompanyPageResponsePcl : ControllerResponsePcl
    {
        //Properties
        public SocialNetworkNameSdo Network { get; set; } = SocialNetworkNameSdo.none;
        public List<SelectListItemSdo> ActiveChannels { get; set; } = new List<SelectListItemSdo>();
        /// <summary>
        /// Defaults to -1 rather than 0 when no day count has been set.
        /// </summary>
        public int TokenExpirationInDays { get; set; } = -1;


        public AdminCompanyPageResponsePcl() : base()
        {

        }

        public AdminCompanyPageResponsePcl(bool success) : base(success)
        {


        }

        public System.Guid CopId { get; set; }

        public System.Guid UsrId { get; set; }

        public bool DisplayConnectForm
        {
            get
            {
                // True whenever TokenState is not VALID, which includes SOON_EXPIRED. On LinkedIn
                // it is also true when pages cannot be managed. Example: network linkedin,
                // TokenState VALID and CanManagePages false give true, while the same values on
                // another network give false.
                return !TokenIsValid || (Network == SocialNetworkNameSdo.linkedin && DisplayPermissionForm);
            }

        }

        public bool DisplayPermissionForm
        {
            get { return !CanManagePages; }
        }

        public SocialAccountStateSdo TokenState { get; set; }
        public bool TokenWillExpireSoon
        {
            get { return TokenState == SocialAccountStateSdo.SOON_EXPIRED; }
        }

        public bool TokenIsValid
        {
            get
            {
                return TokenState == SocialAccountStateSdo.VALID;
            }
        }

        public bool CanManagePages { get; set; }

        public List<SocialAccountSdo> UserCompagnyPages { get; set; }

        public List<SocialAccountSdo> SimpleMembersPages { get; set; }

        public CompanyPagesState CopPageNetworkState { get; set; }


        public List<AdminCompanyPageItemSdo> SocialAccounts { get; set; }

        public IEnumerable<LanguageSdo> AvailableCultures { get; set; }
    }
}
