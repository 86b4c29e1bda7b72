/*
 * Receives images shared into the app with ACTION_SEND and routes them to
 * ShareImagePrivateMessageHandler. If storage permission is already granted, the root activity is
 * brought forward. Otherwise the base class requests permission, and the result callback picks the
 * next completion mode and passes the image on if access was granted. The activity keeps the
 * parameters object it returned, so that callback can change the mode the base class reads later.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Android.OS;
using SplashScreenInitializationParameters = Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenInitializationParameters;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities.IntentHandlersActivities
{
    /// <summary>
    /// NoHistory keeps this splash activity out of the back stack, and the intent filter offers it
    /// as a target for any shared image type.
    /// </summary>
    [Activity(NoHistory = true,
        MainLauncher = false,
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/SplashTheme")]
    [IntentFilter(new[] { Intent.ActionSend },
        Categories = new[] { Intent.CategoryDefault },
        DataMimeType = "image/*",
        Label = "@string/chat_share_link_intent_label")]
    public class ShareImagePrivateMessageActivity : BaseIntentHandlerActivity
    {
        // Compared against the request code of the permission result.
        public const int REQUEST_STORAGE = 1;
        private SplashScreenInitializationParameters _currentInitializationParameters;
        protected override SplashScreenInitializationParameters GetInitializationParameters(Activity activity)
        {
            _currentInitializationParameters = new SplashScreenInitializationParameters();
            if (activity.Intent.Action == Intent.ActionSend && activity.Intent.Type.StartsWith("image/"))
            {
                var hasStoragePermission = activity.IsStoragePermissionGranted();
                

                _currentInitializationParameters.IntentHandler = new ShareImagePrivateMessageHandler();
                // With storage access the root activity is brought forward and handles the image.
                // Without it, the splash screen waits while the base class requests permission, and
                // OnRequestPermissionsResult handles the image.
                _currentInitializationParameters.CompletionMode = hasStoragePermission ? InitializationCompletionMode.BringRootActivityToFront : InitializationCompletionMode.BreakOnSplashScreenForPermission;
            }
            else
            {
                // None makes the base class run only the app start, without any handler.
                _currentInitializationParameters.CompletionMode = InitializationCompletionMode.None;
            }

            return _currentInitializationParameters;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // The mode is updated whatever the outcome: Nothing if the root view model is active,
            // otherwise BringRootActivityToFront. For example, request code 1 with grant results
            // [Granted] also hands the image on, while a denial, another code or more than one
            // result skips that.
            _currentInitializationParameters.CompletionMode = ExternalActivationService.Instance.IsRootVmActive ? InitializationCompletionMode.Nothing : InitializationCompletionMode.BringRootActivityToFront;
            if (requestCode == REQUEST_STORAGE && grantResults.Length == 1 && grantResults[0] == Permission.Granted)
            {
                _currentInitializationParameters.IntentHandler.Handle(Intent, this);
            }
        }
    }
}
