namespace Eltaria.Mobile.Common.Configuration.ConfigurationSettings
{
    /// <summary>
    /// Roots of the CDN, the web site and the Azure functions, all under GlobalConfiguration's
    /// server root, and the social network switches.
    /// </summary>
    public static class ApplicationSettingsManager
    {
        public static string CdnRootUrl => GlobalConfiguration.ServerRootUrl + "cdn/";

        /// <summary>
        /// A format: {0} is the media's short id, {1} its size.
        /// </summary>
        public static string CdnImageUrl => CdnRootUrl + "media/display/{0}/{1}";

        public static string WebRootUrl => GlobalConfiguration.WebRootUrl;

        public static string AzureFunctionsRootUrl => GlobalConfiguration.ServerRootUrl + "functions/";

        public static string IntegrityAzureFunctionsRootUrl => GlobalConfiguration.ServerRootUrl + "integrity/";

        public static SocialNetworksSettings SocialNetworksSettings { get; set; } = new SocialNetworksSettings();
    }
}
