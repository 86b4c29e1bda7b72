/*
 * Boots the core layer at startup: first the IoC container, then device, version and API security
 * settings, then the message buses and services. Two jobs then start on the thread pool without
 * being awaited, so Initialize returns before they finish. One clears preferences and caches after
 * an app update, and the other fetches the remote app configuration.
 */
using MvvmCross;
using MvvmCross.IoC;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ChallengeMessageBus;
using Eltaria.Mobile.Core.MessageBus;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.SignalRMessageBus;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core
{
    public class CoreInitializer
    {
        public static void Initialize()
        {
            MvxIoCProvider.Initialize();

            // InitSettings resolves DeviceDetails from the container, so it has to follow
            // MvxIoCProvider.Initialize.
            InitSettings();

            InitServices();

            Task.Run(async () => { await HandleApplicationUpdate(); });
            Task.Run(async () => { await SetApplicationConfiguration(); });
        }

        static void InitSettings()
        {
            EltariaApp.Instance.CurrentDevice = Mvx.IoCProvider.Resolve<Common.Configuration.Versions.DeviceDetails>();
            EltariaApp.Instance.CurrentVersion = Common.Configuration.CurrentVersion.GetCurrentVersion(EltariaApp.Instance.CurrentDevice);

            EltariaApiSecurity.Instance.Initialize(EltariaApp.Instance.CurrentVersion.VersionId,
                EltariaApp.Instance.CurrentDevice.Os);

            var deviceId = PreferencesService.Instance.DeviceId;
            // The device id is generated once and persisted, so later launches reuse the stored
            // value; a blank or whitespace value counts as missing.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                PreferencesService.Instance.DeviceId = deviceId = Guid.NewGuid().ToString();
            }

            AppLogger.Instance.SetDeviceId(deviceId);


            if (PreferencesService.Instance.InstalledVersion > new Version(1, 0, 0, 0))
            {
                return;
            }
            
            PreferencesService.Instance.JustUpdated = false;
            PreferencesService.Instance.InstalledVersion = EltariaApp.Instance.CurrentVersion.Version;
            PreferencesService.Instance.InstalledVersionId = EltariaApp.Instance.CurrentVersion.VersionId;
        }

        static void InitServices()
        {
            MessageBus.MessageBus.Initialize();
            SignalRService.Initialize();
            ChatMessageBus.Initialize();
            ChallengeMessageBus.ChallengeMessageBus.Initialize();
            SignalRMessageBus.SignalRMessageBus.Initialize();
            ExternalActivationService.Initialize();
        }

        static Task HandleApplicationUpdate()
        {
            if (AppUpdateService.Instance.IsAppIsJustUpdated())
            {
                // Cleanup(false) keeps the auth token and wipes preferences, channels and caches.
                return CoreCleaner.Cleanup(false);
            }
            return Task.CompletedTask;
        }

        static async Task SetApplicationConfiguration()
        {
            var app = await MobileApplicationService.Instance.GetAppConfigAsync();
            // The static code is set only when the flag is on and the code is non-empty.
            if (app.IsOpenEltaria && !string.IsNullOrEmpty(app.OpenEltariaCode))
                OpenEltariaHelper.Instance.SetStaticOpenEltaria(app.OpenEltariaCode);
            NotificationHubService.Instance.UpdateHubConfig(app.HubConfig);
            EltariaApp.Instance.IsBiometricsEnabled = PreferencesService.Instance.EnableBiometrics;
            
        }
    }
}
