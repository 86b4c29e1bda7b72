using System.Threading.Tasks;
using Android;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common;
using Xamarin.Android.Net;
using Android.Util;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common.Caching;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.Devices;
using Eltaria.Mobile.Core;
using Eltaria.Mobile.Core.MessageBus;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.SecureStorage;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.SignalRMessageBus;
using Eltaria.Mobile.Core.Services.Chat;
using Renlaro.Eltaria.Mobile.Droid.Shared.Push;
using Eltaria.DataObject.Mobile;

namespace Renlaro.Eltaria.Mobile.Droid {
    /// <summary>
    /// Application entry for MvvmCross on Android. Initialize runs every startup step synchronously
    /// and blocks until the token, configuration and user context are all loaded.
    /// </summary>
    public class AndroidApp : MvxApplication<AndroidAppStart> {


        public override void Initialize()
        {
            RegisterCustomAppStart<AndroidAppStart>();
            PushManager.InitNotificationChannel();
            // Blocks on the stored token first, because every later step checks
            // CurrentApiPayload.AuthToken for null to decide whether there is a session.
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = InitAppToken().Result;
            // InitSettings needs the resolved DeviceDetails and sets up EltariaApiSecurity with
            // the version and OS before any service makes a request.
            InitSettings();
            // Runs before InitServices and before config or user loading, so after an update the
            // caches are cleared before anything reads them.
            HandleApplicationUpdate().Wait();
            InitServices();
            MvxIoCProvider.Initialize();
            // Both tasks are started before either is awaited, so the configuration and
            // user-context loads run in parallel.
            var appAccountTask = InitAppConfiguration();
            var userTask = InitUserContext();

            // Blocks until the configuration arrives, so App has it before AndroidAppStart checks
            // Configuration.IsActive.
            MobileAppConfigSdo appConfig = appAccountTask.Result;
            App.SetApplicationConfiguration(appConfig);
            _ = userTask.Result;
        }

        /// <summary>
        /// With no saved token there is no user to load, so this completes at once with true.
        /// Otherwise it loads the context for the last company, from cache and then from the
        /// network.
        /// </summary>
        private Task<bool> InitUserContext() {
            Log.Debug("GetMediaInfosFromContentUris", "InitUserContext");
            if (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken == null) {
                return Task.FromResult<bool>(true);
            }

            var result = new TaskCompletionSource<bool>();
            // Task.Run keeps the await off the calling thread, which later blocks on .Result, so
            // continuations do not deadlock on it. If the load throws, the result is false, as
            // LoadUserContext gives on a failure.
            Task.Run(async () => {
                var user = await UserContextService.Instance.LoadUserContext(GetRequestReturnMode.Both,
                    PreferencesService.Instance.LastCompanyId);
                result.SetResult(user);
            }).ContinueWith(_ => result.SetResult(false), TaskContinuationOptions.OnlyOnFaulted);
            return result.Task;
        }
        
        /// <summary>
        /// Reads the saved login token only when none is set in memory. If a token is already
        /// present, a new empty MobileToken is returned, and Initialize assigns it over the
        /// existing one. If the read throws, the result is null, no session, as for an unreadable
        /// stored token.
        /// </summary>
        private Task<MobileToken> InitAppToken() {
            if (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken == null) {
                var result = new TaskCompletionSource<MobileToken>();
                Task.Run(async () => {
                    var token = await SecureStorageService.Instance.GetEltariaAuthToken();
                    result.SetResult(token);
                }).ContinueWith(_ => result.SetResult(null), TaskContinuationOptions.OnlyOnFaulted);
                return result.Task;
            }
            else {
                return Task.FromResult<MobileToken>( new MobileToken());
            }
        }

        /// <summary>
        /// Gets the app configuration from cache first and then from the network, off the calling
        /// thread for the same deadlock reason as InitUserContext. If the load throws, the result
        /// is an empty configuration, as GetAppConfigAsync gives when the request fails.
        /// </summary>
        private Task<MobileAppConfigSdo> InitAppConfiguration() {
            var result = new TaskCompletionSource<MobileAppConfigSdo>();
            Task.Run(async () => {
                var appAccount = await MobileApplicationService.Instance.GetAppConfigAsync(GetRequestReturnMode.Both);
                result.SetResult(appAccount);
            }).ContinueWith(_ => result.SetResult(new MobileAppConfigSdo()), TaskContinuationOptions.OnlyOnFaulted);
            return result.Task;
        }

        /// <summary>
        /// Sets up the message buses before the activation and UGC services that may publish on
        /// them.
        /// </summary>
        private void InitServices() {
            MessageBus.Initialize();
            ChatMessageBus.Initialize();
            SignalRMessageBus.Initialize();
            ExternalActivationService.Initialize();
            UgcService.Instance.Initialize();
        }

        private void InitSettings() {
            EltariaApp.Instance.CurrentDevice = Mvx.IoCProvider.Resolve<DeviceDetails>();

            EltariaApp.Instance.CurrentVersion =  CurrentVersion.GetCurrentVersion(EltariaApp.Instance.CurrentDevice);

            EltariaApiSecurity.Instance.Initialize(EltariaApp.Instance.CurrentVersion.VersionId , EltariaApp.Instance.CurrentDevice.Os);

            if (PreferencesService.Instance.InstalledVersion  > new System.Version(1, 0, 0, 0)) {
                return;
            }
            PreferencesService.Instance.NotificationEnabled = true;
            PreferencesService.Instance.JustUpdated = false;
            PreferencesService.Instance.InstalledVersion = EltariaApp.Instance.CurrentVersion.Version;
            PreferencesService.Instance.InstalledVersionId = EltariaApp.Instance.CurrentVersion.VersionId;

            // Keeps an existing device id, so the id stays the same across resets of the other
            // defaults.
            if ( PreferencesService.Instance.DeviceId.IsNullOrWhiteSpace()) {
                PreferencesService.Instance.DeviceId = System.Guid.NewGuid().ToString();
            }

        }

        /// <summary>
        /// Clears the caches only on the first launch after an app update. Otherwise it completes
        /// at once.
        /// </summary>
        private Task HandleApplicationUpdate() {
            if (AppUpdateService.Instance.IsAppIsJustUpdated()) {
                return Cleanup();
            }
            return Task.CompletedTask;

        }
            
        /// <summary>
        /// Without a token no user data has been cached, so there is nothing to clear and this
        /// returns true at once. If clearing throws, the result is false, as when a cache is not
        /// cleared.
        /// </summary>
        private Task<bool> Cleanup()
        {
            if (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken == null) {
                return Task.FromResult<bool>(true);
            }
                    
            var result = new TaskCompletionSource<bool>();
            Task.Run(async () => { var user = await CacheService.Instance.ClearAllCachesAsync(); result.SetResult(user);}).ContinueWith(_ => result.SetResult(false), TaskContinuationOptions.OnlyOnFaulted);
            return result.Task;

        }
        
    }

}
