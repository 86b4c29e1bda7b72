/*
 * Holds a flat set of boolean switches, each read and set independently through its own property,
 * in blank-line-separated groups for in-app sharing, login, adding networks and two standalone Use
 * flags. The class has no methods and no logic, so it enforces no link between any two flags. Any
 * rule that combines them, such as a master switch over per-network switches, is applied only by
 * the code that reads them.
 */
namespace Eltaria.Mobile.Common.Configuration.ConfigurationSettings
{
    /// <summary>
    /// These are plain switches with no defaults of their own, so every flag starts false until it
    /// is set.
    /// </summary>
    public class SocialNetworksSettings
    {
        public bool IsInAppFacebookShareEnabled { get; set; }
        public bool IsInAppTwitterShareEnabled { get; set; }
        public bool IsInAppYammerShareEnabled { get; set; }
        public bool IsInAppYammerLikeEnabled { get; set; }
        public bool IsInAppLinkedInShareEnabled { get; set; }
        public bool IsInAppInstagramShareEnabled { get; set; }
        public bool IsInAppGoogleShareEnabled { get; set; }
        public bool IsInAppVkontakteShareEnabled { get; set; }
        public bool IsInAppXingShareEnabled { get; set; }
        public bool IsInAppWhatsAppShareEnabled { get; set; }
        public bool IsInAppTeamsShareEnabled { get; set; }

        public bool IsFacebookLoginEnabled { get; set; }
        public bool IsTwitterLoginEnabled { get; set; }
        public bool IsLinkedInLoginEnabled { get; set; }
        public bool IsGoogleLoginEnabled { get; set; }
        public bool IsVkontakteLoginEnabled { get; set; }
        public bool IsYammerLoginEnabled { get; set; }
        public bool IsOpenIdConnectLoginEnabled { get; set; }
        public bool IsSamlLoginEnabled { get; set; }
        public bool IsSalesForceLoginEnabled { get; set; }

        /// <summary>
        /// Nothing here ties this flag to the per-network Add flags below: setting it true or false
        /// leaves each of them unchanged.
        /// </summary>
        public bool IsExternalNetworkAddingEnabled { get; set; }
        public bool IsFacebookAddEnabled { get; set; }
        public bool IsTwitterAddEnabled { get; set; }
        public bool IsYammerAddEnabled { get; set; }
        public bool IsInstagramAddEnabled { get; set; }
        public bool IsLinkedInAddEnabled { get; set; }
        public bool IsGoogleAddEnabled { get; set; }
        public bool IsVkontakteAddEnabled { get; set; }

        /// <summary>
        /// These two flags are separate from the IsInApp share flags above, so UseInstagramShare
        /// and IsInAppInstagramShareEnabled can hold different values.
        /// </summary>
        public bool UseInstagramShare { get; set; }
        public bool UseFacebookWorkplaceShare { get; set; }
    }
}
