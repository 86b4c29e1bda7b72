/*
 * Receives content shared from other apps, such as plain-text links, a single image or video, or
 * several images, and passes it to an intent handler. GetInitializationParameters picks the
 * handler from the intent action and MIME type, and picks a completion mode from the storage
 * permission and whether the root view model is active. InitializationComplete reads
 * CurrentInitializationParameters, clears it, runs the handler and decides whether FinishInit
 * follows. When the mode is BreakOnSplashScreenForPermission, the parameters are left in place,
 * and OnRequestPermissionsResult later runs the handler if storage permission was granted.
 */
using System;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities.IntentHandlersActivities;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    /// <summary>
    /// Each filter registers one share target: a text/plain link, one image, one video, or several
    /// images; the labels give the share-sheet text for links and images.
    /// </summary>
    [IntentFilter(new[] { Intent.ActionSend }, Label = "@string/share_link_intent_label", DataMimeType = "text/plain", Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable })]
    [IntentFilter(new[] { Intent.ActionSend }, Label = "@string/share_image_intent_label", DataMimeType = "image/*", Categories = new[] { Intent.CategoryDefault })]
    [IntentFilter(new[] { Intent.ActionSend }, DataMimeType = "video/*", Categories = new[] { Intent.CategoryDefault })]
    [IntentFilter(new[] { Intent.ActionSendMultiple }, DataMimeType = "image/*", Categories = new[] { Intent.CategoryDefault })]

    public class WriteUGCFromExternalApp : BaseIntentHandlerActivity
    {
        // Request code that OnRequestPermissionsResult compares against to recognize the storage
        // permission result.
        public const int REQUEST_STORAGE = 1;

        // Set only after RootActivity was started without an exception.
        private bool _hasBroughtBackRootActivity;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Task InitializationComplete()
        {
            try
            {
                // Returning early without touching the parameters keeps them available to
                // OnRequestPermissionsResult while the mode waits for permission.
                if (CurrentInitializationParameters == null ||
                CurrentInitializationParameters.CompletionMode ==
                SplashScreenInitModels.InitializationCompletionMode.BreakOnSplashScreenForPermission)
                    return Task.CompletedTask;

                var completionMode = CurrentInitializationParameters.CompletionMode;
                var intentHandler = CurrentInitializationParameters.IntentHandler;
                // Mode and handler are copied out before the field is cleared, so a repeated call
                // finds null and returns instead of handling the intent twice.
                CurrentInitializationParameters = null;
                // BringRootActivityToFront and Nothing run the handler and stop there; Continue
                // runs it and then FinishInit; any other mode skips the handler and only calls
                // FinishInit.
                switch (completionMode)
                {
                    case SplashScreenInitModels.InitializationCompletionMode.BringRootActivityToFront:
                        intentHandler.Handle(Intent, this);
                        return Task.CompletedTask;
                    case SplashScreenInitModels.InitializationCompletionMode.Nothing:
                        intentHandler.Handle(Intent, this);
                        return Task.CompletedTask;
                    case SplashScreenInitModels.InitializationCompletionMode.Continue:
                        intentHandler.Handle(Intent, this);
                        return FinishInit();
                    default:
                        return FinishInit();
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                // A failure is logged, and initialization is still finished.
                return FinishInit();
            }
        }


        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            Platform.OnNewIntent(intent);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // CurrentInitializationParameters must still be set here, which holds when
            // InitializationComplete returned early for permission. The mode becomes
            // BringRootActivityToFront or Continue depending on the root view model's state,
            // whether or not permission was granted.
            CurrentInitializationParameters.CompletionMode = ExternalActivationService.Instance.IsRootVmActive
                ? SplashScreenInitModels.InitializationCompletionMode.BringRootActivityToFront
                : SplashScreenInitModels.InitializationCompletionMode.Continue;

            // The handler runs only for the storage request with exactly one result that is
            // granted; a denied result, or two results, leaves the shared content unhandled.
            if (requestCode == REQUEST_STORAGE && grantResults.Length == 1 && grantResults[0] == Permission.Granted)
                try
                {
                    CurrentInitializationParameters.IntentHandler.Handle(Intent, this);
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        // ReorderToFront brings an existing RootActivity to the top of the task rather than
        // stacking a new copy, and this activity finishes even if starting RootActivity threw.
        private void BringRootActivityToFront()
        {
            try
            {
                var openIntent = new Intent(ApplicationContext, typeof(RootActivity));
                openIntent.AddFlags(ActivityFlags.ReorderToFront);
                StartActivity(openIntent);
                _hasBroughtBackRootActivity = true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
           

            this.Finish();
        }

        protected override SplashScreenInitModels.SplashScreenInitializationParameters GetInitializationParameters(Activity activity)
        {
            var parameters = new SplashScreenInitModels.SplashScreenInitializationParameters();
            // An intent with no action gets default parameters with no handler, which also skips
            // the MainIntentHandler fallback below.
            if (activity.Intent.Action == null) return parameters;

            var hasStoragePermissions = activity.IsStoragePermissionGranted();
            var isRootVmActive = ExternalActivationService.Instance.IsRootVmActive;

            // Branches are tried in order: image, video, any multiple send, then text/plain. Media
            // needs storage permission and waits for it with BreakOnSplashScreenForPermission when
            // it is missing, while links never wait.
            if (activity.Intent.Action == Intent.ActionSend && activity.Intent.Type.StartsWith("image/"))
            {
                parameters.CompletionMode = hasStoragePermissions
                    ? SplashScreenInitModels.InitializationCompletionMode.Continue
                    : SplashScreenInitModels.InitializationCompletionMode.BreakOnSplashScreenForPermission;
                parameters.IntentHandler = new SplashScreenInitModels.SplashScreenIntentHandlers.SingleMediaIntentHandler();
            }
            else if (activity.Intent.Action == Intent.ActionSend && activity.Intent.Type.StartsWith("video/"))
            {
                parameters.CompletionMode = hasStoragePermissions
                    ? SplashScreenInitModels.InitializationCompletionMode.Continue
                    : SplashScreenInitModels.InitializationCompletionMode.BreakOnSplashScreenForPermission;
                parameters.IntentHandler = new SplashScreenInitModels.SplashScreenIntentHandlers.SingleMediaIntentHandler();
            }
            else if (activity.Intent.Action == Intent.ActionSendMultiple )
            {
                parameters.CompletionMode = hasStoragePermissions
                    ? SplashScreenInitModels.InitializationCompletionMode.Continue
                    : SplashScreenInitModels.InitializationCompletionMode.BreakOnSplashScreenForPermission;
                parameters.IntentHandler = new SplashScreenInitModels.SplashScreenIntentHandlers.MultipleMediaIntentHandler();
            }
            else if (activity.Intent.Action == Intent.ActionSend && activity.Intent.Type.StartsWith("text/plain"))
            {
                parameters.CompletionMode = SplashScreenInitModels.InitializationCompletionMode.Continue;
                parameters.IntentHandler = new SplashScreenInitModels.SplashScreenIntentHandlers.ShareLinkIntentHandler();
            }
            

            // An active root view model turns Continue into BringRootActivityToFront but leaves a
            // permission wait unchanged. Example: a shared image/png with permission granted and
            // the root active ends as BringRootActivityToFront with SingleMediaIntentHandler.
            if (isRootVmActive)
            {
                if (parameters.CompletionMode == SplashScreenInitModels.InitializationCompletionMode.Continue)
                    parameters.CompletionMode = SplashScreenInitModels.InitializationCompletionMode.BringRootActivityToFront;
            }

            // An action matched by no branch, such as a send of another MIME type, falls back to
            // MainIntentHandler, with the mode chosen from the root view model's state alone.
            if (parameters.IntentHandler == null)
            {
                parameters.CompletionMode = isRootVmActive
                    ? SplashScreenInitModels.InitializationCompletionMode.BringRootActivityToFront
                    : SplashScreenInitModels.InitializationCompletionMode.Continue;
                parameters.IntentHandler = new SplashScreenInitModels.SplashScreenIntentHandlers.MainIntentHandler();
            }

            return parameters;
        }
    }
}
