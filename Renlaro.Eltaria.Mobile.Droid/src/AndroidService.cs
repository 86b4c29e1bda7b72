/*
 * Provides one lazily created, process-wide instance that resolves MvvmCross platform services
 * from the IoC container and caches them. It also exposes the application context and display
 * metrics, and decides how a media video is opened outside the app. Each service property resolves
 * its type on its first read and stores the result in its backing field. Later reads return that
 * stored object. The video method uses a provider-to-package map built in the constructor to
 * choose between a provider's own app and a custom tab.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Android.Util;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Services;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.ResourceHelpers;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Serilog;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.MvvmCross.Messages;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Log = Serilog.Log;
using Uri = Android.Net.Uri;

namespace Renlaro.Eltaria.Mobile.Droid
{
    internal class AndroidService
    {
        /// <summary>
        /// Guards creation of _instance in the Instance getter so that concurrent first reads
        /// create only one object.
        /// </summary>
        private static readonly object Instancelock = new object();

        /// <summary>
        /// Maps a media provider to the Android package of its app. The constructor fills in only
        /// Youtube, so other providers never get an app intent.
        /// </summary>
        private readonly IDictionary<EmbedMediaPlayerProviderSdo, string> _appPackagesByProvider;
        private static AndroidService _instance;
        private IMvxAndroidGlobals _androidGlobals;
        private IMvxAppResourceTypeFinder _resourceTypeFinder;
        private IMvxAndroidCurrentTopActivity _currentTopActivity;
        private IMvxViewModelLoader _viewModelLoader;
        private IMvxMainThreadAsyncDispatcher _mainThreadDispatcher;
        private ISnackbarNotifierService _snackbarNotifierService;
        private FacebookCallbackManager _facebookCallbackManager;

        public static AndroidService Instance
        {
            get
            {
                // The check outside the lock skips locking once the instance exists. The check
                // inside the lock stops a second thread that was waiting on the lock from
                // replacing the instance the first thread created.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new AndroidService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Every lazily cached property goes through this method, so a property must not be read
        /// before its type is registered with Mvx.IoCProvider.
        /// </summary>
        private static T Resolve<T>() where T : class
        {
            return Mvx.IoCProvider.Resolve<T>();
        }

        public AndroidService()
        {
            _appPackagesByProvider = new Dictionary<EmbedMediaPlayerProviderSdo, string>
                                         {
                                             { EmbedMediaPlayerProviderSdo.Youtube, "com.google.android.youtube" },
                                         };
        }

        /// <summary>
        /// A null result is not stored, so the next read tries to resolve again.
        /// </summary>
        private IMvxAndroidGlobals AndroidGlobals => _androidGlobals ?? (_androidGlobals = Resolve<IMvxAndroidGlobals>());
        public IMvxAppResourceTypeFinder ResourceTypeFinder => _resourceTypeFinder ?? (_resourceTypeFinder = Resolve<IMvxAppResourceTypeFinder>());
        public IMvxAndroidCurrentTopActivity CurrentTopActivity => _currentTopActivity ?? (_currentTopActivity = Resolve<IMvxAndroidCurrentTopActivity>());
        public IMvxViewModelLoader ViewModelLoader => _viewModelLoader ?? (_viewModelLoader = Resolve<IMvxViewModelLoader>());
        public IMvxMainThreadAsyncDispatcher MainThreadDispatcher => _mainThreadDispatcher ?? (_mainThreadDispatcher = Resolve<IMvxMainThreadAsyncDispatcher>());
        public ISnackbarNotifierService SnackbarNotifierService => _snackbarNotifierService ?? (_snackbarNotifierService = Resolve<ISnackbarNotifierService>());
        public FacebookCallbackManager FacebookCallbackManager => _facebookCallbackManager ?? (_facebookCallbackManager = Resolve<FacebookCallbackManager>());
        public ILogger DebugLog => Log.Logger;
        /// <summary>
        /// This is the application context, not an activity, so it cannot be used for UI that needs
        /// an activity.
        /// </summary>
        public Context Context => AndroidGlobals.ApplicationContext;
        public DisplayMetrics DisplayMetrics => AndroidGlobals.ApplicationContext.Resources.DisplayMetrics;
        public string TempFilePrefix => "temp_Red. by Veltalix_";

        /// <summary>
        /// Returns true when it hands the video to another app or a custom tab. It returns false
        /// when Provider is null, or when VideoUrl contains WebRootUrl or CdnRootUrl. For example,
        /// a Youtube video with an external URL opens in the YouTube app if that app is installed.
        /// If the app is missing, or the provider has no map entry, the same URL opens in a custom
        /// tab instead.
        /// </summary>
        public bool OpenMediaVideoInAppOrDefault(Android.App.Activity activity, EltariaMediaVideoViewModel video)
        {
            if (video.Provider != null)
            {
                if (_appPackagesByProvider.TryGetValue(video.Provider.Value, out var packageName) &&
                    !video.VideoUrl.Contains(GlobalConfiguration.WebRootUrl) &&
                    !video.VideoUrl.Contains(ApplicationSettingsManager.CdnRootUrl) &&
                    activity.IsApplicationAvailable(packageName))
                {
                    var intent = new Intent(Intent.ActionView, Uri.Parse(video.VideoUrl));
                    // Restricting the intent to the package keeps any other app that handles the
                    // URL from taking it.
                    intent.SetPackage(packageName);
                    activity.StartActivity(intent);
                    return true;
                }

                // Repeats the URL checks from the first branch, so a missing app or an unmapped
                // provider still opens externally, but content hosted on the app's own roots does
                // not.
                if (!video.VideoUrl.Contains(GlobalConfiguration.WebRootUrl) && !video.VideoUrl.Contains(ApplicationSettingsManager.CdnRootUrl))
                {
                    activity.OpenVideoCustomTab(video);
                    return true;
                }
            }
            return false;
        }

    }
}
