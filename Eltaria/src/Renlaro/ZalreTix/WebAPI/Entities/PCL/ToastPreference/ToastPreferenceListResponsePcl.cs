/*
 * Returns notification preference groups for the app and for Microsoft Teams, plus mail
 * preferences and flags that say whether preferences may be shown and whether Teams is available,
 * connected and configured.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.Mail;
using Eltaria.DataObject.ToastPreference;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ToastPreference
{
    public class ToastPreferenceListResponsePcl : ControllerResponsePcl
    {
        public List<ToastPreferenceGroupSdo> Groups { get; set; }
        public List<ToastPreferenceGroupSdo> MsTeamsGroups { get; set; }
        /// <summary>
        /// Controls whether the preference lists may be shown, independently of what they contain.
        /// </summary>
        public bool IsPreferencesDisplayAllowed { get; set; }
        public List<MailPreferenceGroupSdo> MailPreferences { get; set; }

        public bool IsMsTeamsAvailable { get; set; }
        public bool IsMsTeamsConnected { get; set; }
        public bool IsTeamsConfigOkForTeamsNotification { get; set; }
    }
}
