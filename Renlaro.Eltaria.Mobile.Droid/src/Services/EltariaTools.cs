/*
 * Keeps one process-wide instance, created lazily, that hands out services resolved from the
 * MvvmCross container and decides how a media video is opened. Each resolved service is cached in
 * a field on first access. OpenMediaVideoInAppOrDefault first tries the provider's installed app
 * and then a custom tab. It opens nothing for videos whose URL contains the app's web root or CDN
 * root.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.Mobile.Common.Configuration;
using ConfigurationSettings = Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Core.ViewModels.Medias;
using MvvmCross;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    internal class EltariaTools
    {
        private static EltariaTools _instance;

        private static readonly object _instancelock = new object();

        public static EltariaTools Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The outer null test skips the lock once the instance exists; the inner one
                    // stops two threads that both saw null from each creating an instance.
                    lock (_instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new EltariaTools();
                        }
                    }
                }
                return _instance;
            }
        }

        private static TInterface Resolve<TInterface>() where TInterface : class => Mvx.IoCProvider.Resolve<TInterface>();

        /// <summary>
        /// Maps a provider to the app package that can play it; only Youtube has an entry, so every
        /// other provider goes straight to the custom-tab path.
        /// </summary>
        private IDictionary<EmbedMediaPlayerProviderSdo, string> _appPackagesByProvider = new Dictionary<EmbedMediaPlayerProviderSdo, string>
        {
            {EmbedMediaPlayerProviderSdo.Youtube, "com.google.android.youtube"}
        };

        private ISnackbarNotifierService _snackbarNotifierService;
        public ISnackbarNotifierService SnackbarNotifierService
        {
            get
            {
                // Resolved on first read and kept, so later reads return the same object without
                // asking the container again.
                if (_snackbarNotifierService == null)
                {
                    _snackbarNotifierService = Resolve<ISnackbarNotifierService>();
                }

                return _snackbarNotifierService;
            }
        }

        private Helpers.FacebookCallbackManager _facebookCallbackManager;
        public Helpers.FacebookCallbackManager FacebookCallbackManager
        {
            get
            {
                if (_facebookCallbackManager == null)
                {
                    _facebookCallbackManager = Resolve<Helpers.FacebookCallbackManager>();
                }

                return _facebookCallbackManager;
            }
        }

        public string TempFilePrefix => "temp_Example App_";

        public bool OpenMediaVideoInAppOrDefault(Activity activity, EltariaMediaVideoViewModel video)
        {
            // Without a provider nothing is opened and false is returned, even when the URL is
            // external.
            if (!video.Provider.HasValue)
            {
                return false;
            }

            // Example: a Youtube video whose URL contains neither the web root nor the CDN root,
            // with the Youtube app installed, opens in that app and returns true; if the app is
            // missing, the custom tab below is used instead.
            if (_appPackagesByProvider.TryGetValue(video.Provider.Value, out var appPackage)
                && !video.VideoUrl.Contains(GlobalConfiguration.WebRootUrl)
                && !video.VideoUrl.Contains(ConfigurationSettings.ApplicationSettingsManager.CdnRootUrl)
                && activity.IsApplicationAvailable(appPackage))
            {
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(video.VideoUrl));
                // Setting the package sends the view intent only to that app instead of letting
                // the system choose a handler.
                intent.SetPackage(appPackage);
                activity.StartActivity(intent);
                return true;
            }

            if (!video.VideoUrl.Contains(GlobalConfiguration.WebRootUrl)
                && !video.VideoUrl.Contains(ConfigurationSettings.ApplicationSettingsManager.CdnRootUrl))
            {
                activity.OpenVideoCustomTab(video);
                return true;
            }

            // Reached only when the URL contains the web root or the CDN root; false tells the
            // caller that nothing was opened.
            return false;
        }
    }
}
