/*
 * Base for activities that receive external intents while the app may still be starting up. Each
 * activity shows a fade-in splash window and registers itself as the MvvmCross setup monitor. It
 * then asks the subclass for SplashScreenInitializationParameters, which say how to finish. When
 * MvvmCross reports setup complete through InitializationComplete, the completion mode decides
 * whether to bring RootActivity forward, hand the intent to its handler, run the app start, or
 * combine these. Monitoring starts in OnCreate and OnResume and is cancelled in OnPause, and the
 * app start runs only while the activity is resumed.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities.IntentHandlersActivities
{
    public abstract class BaseIntentHandlerActivity : MvxActivity, IMvxSetupMonitor
    {
        /// <summary>
        /// Filled in OnCreate by the subclass and cleared once InitializationComplete acts on it. A
        /// subclass may keep the same instance and change its mode later.
        /// </summary>
        protected SplashScreenInitializationParameters CurrentInitializationParameters;
        private Bundle _bundle;
        /// <summary>
        /// Set by BringRootActivityToFront. When it is set, OnCreate tells the top-activity tracker
        /// that this activity stopped.
        /// </summary>
        private bool _hasBroughtBackRootActivity;
        private bool _isResumed;

        protected abstract SplashScreenInitializationParameters GetInitializationParameters(Activity activity);

        protected override void OnCreate(Bundle bundle)
        {
            Window.RequestFeature(WindowFeatures.ContentTransitions);
            Window.SetBackgroundDrawable((Drawable)null);
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);

            _bundle = bundle;
            // Registering before base.OnCreate lets MvvmCross call InitializationComplete when
            // setup is done. If setup already finished, that callback can arrive before the
            // parameters exist and returns at its null check. The same call in OnResume gives
            // another chance once they are set.
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).InitializeAndMonitor(this);
            base.OnCreate(bundle);

            // Read only after base.OnCreate, so the subclass sees the incoming Intent.
            CurrentInitializationParameters = GetInitializationParameters(this);
            
            if(CurrentInitializationParameters != null && CurrentInitializationParameters.CompletionMode == InitializationCompletionMode.BreakOnSplashScreenForPermission)
            {
                // This will call the onRequestPermissionsResult of the current activity
                this.RequestStoragePermission(RequestPermissionOrigin.ExternalFromGallery, this);
            }

            if (_hasBroughtBackRootActivity)
            {
                if (AndroidService.Instance.CurrentTopActivity is MvxEltariaApplicationCallbacksCurrentTopActivity callbacks)
                {
                    callbacks.OnActivityStopped(this);
                }
            }

            Xamarin.Essentials.Platform.Init(this, bundle); 
        }

        protected async Task RunAppStartAsync(Bundle bundle)
        {
            // With no IMvxAppStart registered, this does nothing.
            var hasAppStart = Mvx.IoCProvider.TryResolve(out IMvxAppStart startup);
            if (hasAppStart)
            {
                if (!startup.IsStarted)
                {
                    await startup.StartAsync(GetAppStartHint(bundle));
                }
                else
                {
                    // The app is already running, so this intent-handling activity just closes.
                    Finish();
                }
            }
        }

        protected virtual object GetAppStartHint(object hint = null)
        {
            return hint;
        }

        public virtual Task InitializationComplete()
        {
            try
            {
                // Null means nothing is left to do. The permission mode returns without clearing
                // the parameters, so a later call can still complete after the permission result
                // has changed the mode.
                if (CurrentInitializationParameters == null || CurrentInitializationParameters.CompletionMode == InitializationCompletionMode.BreakOnSplashScreenForPermission)
                {
                    return Task.CompletedTask;
                }

                var completionMode = CurrentInitializationParameters.CompletionMode;
                var splashScreenIntentHandler = CurrentInitializationParameters.IntentHandler;
                // Set the CurrentInitializationParameters to null to make sure not to run the code twice
                CurrentInitializationParameters = null;

                // BringRootActivityToFront finishes this activity before the handler runs. Nothing
                // runs the handler only. Continue runs the handler and then the app start. Any
                // other mode, such as None, only runs the app start.
                switch (completionMode)
                {
                    case InitializationCompletionMode.BringRootActivityToFront:
                        BringRootActivityToFront();
                        splashScreenIntentHandler.Handle(Intent, this);
                        return Task.CompletedTask;
                    case InitializationCompletionMode.Nothing:
                        splashScreenIntentHandler.Handle(Intent, this);
                        return Task.CompletedTask;
                    case InitializationCompletionMode.Continue:
                        splashScreenIntentHandler.Handle(Intent, this);
                        return FinishInit();
                    default:
                        return FinishInit();
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and falls back to the plain app start.
                AppLogger.Instance.TrackException(ex);
                return FinishInit();
            }
        }

        private void BringRootActivityToFront()
        {
            var rootActivityIntent = new Intent(ApplicationContext, typeof(RootActivity));
            // ReorderToFront brings an existing RootActivity in the task forward instead of
            // stacking a new one.
            rootActivityIntent.AddFlags(ActivityFlags.ReorderToFront);
            StartActivity(rootActivityIntent);
            _hasBroughtBackRootActivity = true;
            Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();

            _isResumed = true;

            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).InitializeAndMonitor(this);
        }

        protected override void OnPause()
        {
            _isResumed = false;

            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).CancelMonitor(this);
            base.OnPause();
        }

        public async Task FinishInit()
        {
            // While paused, the app start is skipped.
            if (!_isResumed)
            {
                return;
            }
            await RunAppStartAsync(_bundle);
        }
    }
}
