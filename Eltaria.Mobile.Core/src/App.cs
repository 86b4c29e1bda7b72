using Eltaria.DataObject.Mobile;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Notifications;

namespace Eltaria.Mobile.Core
{
    /// <summary>
    /// The app's state taken from the configuration the platform app loaded at start.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Keeps the configuration where the app start reads it (IsActive), and applies its
        /// Open Eltaria code and notification hub as CoreInitializer does.
        /// </summary>
        public static void SetApplicationConfiguration(MobileAppConfigSdo appConfig)
        {
            EltariaApp.Instance.Configuration = appConfig;
            if (appConfig == null)
                return;

            if (appConfig.IsOpenEltaria && !string.IsNullOrEmpty(appConfig.OpenEltariaCode))
                OpenEltariaHelper.Instance.SetStaticOpenEltaria(appConfig.OpenEltariaCode);
            NotificationHubService.Instance.UpdateHubConfig(appConfig.HubConfig);
        }
    }
}
