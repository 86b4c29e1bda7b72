/*
 * Input for the access process: a username, culture, launch page, several optional keys and app
 * details. Culture defaults to "en" and LaunchPageName to an empty string when they are not
 * supplied.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class EltariaAccessProcessRequest
    {
        public string Username { get; set; }

        public string Culture { get; set; } = "en";
        public string LaunchPageName { get; set; } = string.Empty;

        public System.Guid? InvitationKey { get; set; }

        public string OpenEltariaKey { get; set; }
        public string Permalink { get; set; }

        public string LicenceKey { get; set; }

        [System.Obsolete("A gérer différemment : OpenEltaria + Groupes par défaut")]
        public string MetadataForm { get; set; }

        public string SignedRequest { get; set; }

        public string AppId { get; set; }

        public string LoginCallbackScheme { get; set; }

        public bool IsMobileIOSWeb { get; set; }

        public bool PreventBrandedApp { get; set; }

        /// <summary>
        /// Derived and never stored. It is true only when IsMobileIOSWeb is set and
        /// PreventBrandedApp is not; for example, true and false give true, while true and true
        /// give false.
        /// </summary>
        public bool AllowBrandedAppProvider => IsMobileIOSWeb && !PreventBrandedApp;
    }
}
