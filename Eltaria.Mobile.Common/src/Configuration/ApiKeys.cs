using System;

namespace Eltaria.Mobile.Common.Configuration
{
    /// <summary>
    /// The keys of the app and of the services it talks to. Each is read once from an environment
    /// variable of the same name prefixed with ELTARIA_ (ELTARIA_MOBILE_APP_ID, ...), and is empty
    /// when unset; an empty MobileAppGuid marks an unbranded build.
    /// </summary>
    public static class ApiKeys
    {
        public static readonly string MobileAppId = Read("MOBILE_APP_ID");

        public static readonly Guid MobileAppGuid = Guid.TryParse(Read("MOBILE_APP_GUID"), out var guid) ? guid : Guid.Empty;

        public static readonly string AppCenterKeyAndroid = Read("APPCENTER_KEY_ANDROID");

        public static readonly string AppCenterKeyIos = Read("APPCENTER_KEY_IOS");

        public static readonly string GaKey = Read("GA_KEY");

        public static readonly string GoogleApiKey = Read("GOOGLE_API_KEY");

        public static readonly string WechatKey = Read("WECHAT_KEY");

        private static string Read(string name)
        {
            return Environment.GetEnvironmentVariable("ELTARIA_" + name) ?? string.Empty;
        }
    }
}
