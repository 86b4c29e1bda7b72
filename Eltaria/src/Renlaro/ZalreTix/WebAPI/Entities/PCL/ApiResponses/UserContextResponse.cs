/*
 * Bundles the signed-in user's context into one controller response. It holds the profile, mail
 * preferences, pictures and social connection status, the user's companies, the current company
 * with its parameters, the integrity policy, menu entries, mobile redirect infos and a wall of
 * fame summary. Two members carry Obsolete attributes whose messages point callers to a dedicated
 * service, so using them raises a compiler warning.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Company.CopSettings;
using Eltaria.DataObject.Menus;
using Eltaria.DataObject.Mobile;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.WallOfFame;
using Eltaria.DataObject.WebAPI.ApiResponses.MobileApp;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class UserContextResponse : ControllerResponsePcl
    {
        public UserProfileSdo CurrentUserProfile { get; set; }

        public UserProfileMailPreferencesSdo UserProfileMailPreferences { get; set; }

        public IList<string> UserProfilePictures { get; set; }

        public UserSocialConnectionsStatusSdo UserSocialConnectionsStatus { get; set; }

        public IList<Company> UserCompanies { get; set; }

        /// <summary>
        /// CurrentCompany is held apart from UserCompanies, and nothing here checks that it is one
        /// of those entries.
        /// </summary>
        public Company CurrentCompany { get; set; }

        public CompanyParameters CurrentCompanyParameters { get; set; }

        [System.Obsolete("Passer par le service dédié")]
        public IList<ChannelSdo> UserChannels { get; set; }

        [System.Obsolete("Passer par le service dédié")]
        public MobileThemeSettingsSdo ThemeSettings { get; set; }

        public AppIntegrityPolicy IntegrityPolicy { get; set; }
        
        public List<MobileMenuEntrySdo> MenuEntries { get; set; }

        public RedirectToMobileAppInfosSdo RedirectToMobileAppInfos { get; set; }
        
        public WallOfFameDataSummarySdo WallOfFameDataSummary { get; set; }
    }
}
