/*
 * Gives the app one shared object that fetches MvvmCross platform services from the IoC container
 * on first use and keeps them for later reads. Each service property resolves its type on its
 * first read, so the container must be able to supply that type by then. Context and
 * DisplayMetrics are both taken from the Android globals' application context.
 */
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Util;
using Serilog;
using Xamarin.Essentials;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.ResourceHelpers;
using MvvmCross.ViewModels;

namespace Renlaro.Eltaria.Mobile.Droid
{
    public class AndroidService
    {
        /// <summary>
        /// Created on demand by Instance and then reused for the life of the process.
        /// </summary>
        private static AndroidService _instance;
        private static readonly object Instancelock = new object();

        private IMvxAndroidGlobals _androidGlobals;
        private IMvxAppResourceTypeFinder _resourceTypeFinder;
        private IMvxAndroidCurrentTopActivity _currentTopActivity;
        private IMvxViewModelLoader _viewModelLoader;
        private IMvxMainThreadAsyncDispatcher _mainThreadDispatcher;

        /// <summary>
        /// Double-checked locking: the outer null check skips the lock once the instance exists,
        /// and the inner check stops two threads that both saw null from each creating one.
        /// </summary>
        public static AndroidService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new AndroidService();
                    }
                }

                return _instance;
            }
        }


        /// <summary>
        /// Every service getter below goes through this single container lookup.
        /// </summary>
        private static T Resolve<T>() where T : class
        {
            return Mvx.IoCProvider.Resolve<T>();
        }

        #region Properties

        /// <summary>
        /// The field is filled on the first read, and later reads return the cached reference
        /// without another lookup.
        /// </summary>
        private IMvxAndroidGlobals AndroidGlobals
        {
            get
            {
                if (_androidGlobals == null)
                    _androidGlobals = Resolve<IMvxAndroidGlobals>();
                return _androidGlobals;
            }
        }

        public IMvxAppResourceTypeFinder ResourceTypeFinder
        {
            get
            {
                if (_resourceTypeFinder == null)
                    _resourceTypeFinder = Resolve<IMvxAppResourceTypeFinder>();
                return _resourceTypeFinder;
            }
        }

        public IMvxAndroidCurrentTopActivity CurrentTopActivity
        {
            get
            {
                if ( this._currentTopActivity == null )
                    this._currentTopActivity = Resolve<IMvxAndroidCurrentTopActivity>();
                return _currentTopActivity;
            }
        }
        public IMvxViewModelLoader ViewModelLoader
        {
            get
            {
                if ( this._viewModelLoader == null )
                {
                    this._viewModelLoader = Resolve<IMvxViewModelLoader>();
                }
                return _viewModelLoader;
            }
        }
        public IMvxMainThreadAsyncDispatcher MainThreadDispatcher
        {
            get
            {
                if ( this._mainThreadDispatcher == null )
                {
                    this._mainThreadDispatcher = Resolve<IMvxMainThreadAsyncDispatcher>();
                }
                return _mainThreadDispatcher;
            }
        }

        /// <summary>
        /// Not cached, so this reflects whatever logger is assigned to Serilog's global Log.Logger
        /// at the moment of reading.
        /// </summary>
        public Serilog.ILogger DebugLog => Serilog.Log.Logger;

        /// <summary>
        /// This is the application-wide context, not the current activity; use CurrentTopActivity
        /// when an activity is needed.
        /// </summary>
        public Context Context => AndroidGlobals.ApplicationContext;

        /// <summary>
        /// Read fresh on each access through the application context's resources, with nothing
        /// stored here.
        /// </summary>
        public DisplayMetrics DisplayMetrics => AndroidGlobals.ApplicationContext.Resources.DisplayMetrics;
        #endregion Properties
    }
}
