/*
 * Receives ACTION_SEND intents carrying plain text or images and routes them to a private-message
 * share handler. GetInitializationParameters picks the handler and a completion mode from the MIME
 * type, the storage permission and whether the root view model is already active.
 * InitializationComplete then reads CurrentInitializationParameters, clears it and runs the
 * handler as that mode dictates. When image sharing is waiting on permission,
 * OnRequestPermissionsResult runs the image handler held in this class's field once storage access
 * is granted.
 */
using Android.App;
using Android.Runtime;
using Android.Content.PM;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers;
using Eltaria.Mobile.Common.Exceptions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.Navigator.Models.Args.Standard;
using Eltaria.Mobile.Common.Utilities.Navigator.Models.Enums;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities.IntentHandlersActivities
{
    /// <summary>
    /// Text shares also accept the browsable category, while image shares accept any image subtype
    /// under the default category only.
    /// </summary>
    [IntentFilter(new[] { Android.Content.Intent.ActionSend },
        Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
        DataMimeType = "text/plain",
        Label = "@string/chat_share_link_intent_label")]
    [IntentFilter(new[] { Android.Content.Intent.ActionSend },
        Categories = new[] { Android.Content.Intent.CategoryDefault },
        DataMimeType = "image/*",
        Label = "@string/chat_share_link_intent_label")]
    [Register("renlaro.eltaria.mobile.droid.views.activities.intenthandlersactivities.ShareToPrivateMessageActivity")]
    public class ShareToPrivateMessageActivity : BaseIntentHandlerActivity
    {
        private SplashScreenInitializationParameters _currentInitializationParameters;
        // This must match the request code used when storage permission was requested, or the
        // permission result below never runs the handler.
        public const int REQUEST_STORAGE = 1;

        protected override SplashScreenInitializationParameters GetInitializationParameters(Android.App.Activity activity)
        {
            _currentInitializationParameters = new SplashScreenInitializationParameters();

            if (activity.Intent.Action == Android.Content.Intent.ActionSend)
            {
                // An image share finishes with no further step if storage permission is already
                // granted; otherwise it stops on the splash screen to wait for the permission
                // result.
                if (activity.Intent.Type.StartsWith("image/"))
                {
                    var isPermissionGranted = activity.IsStoragePermissionGranted();
                    _currentInitializationParameters.IntentHandler = new ShareImagePrivateMessageHandler();
                    _currentInitializationParameters.CompletionMode = isPermissionGranted ? InitializationCompletionMode.Nothing : InitializationCompletionMode.BreakOnSplashScreenForPermission;
                }
                else
                {
                    // For any other MIME type no handler is assigned, and the completion mode
                    // keeps whatever a new parameters object starts with.
                    if (activity.Intent.Type.StartsWith("text/plain"))
                    {
                        _currentInitializationParameters.IntentHandler = new ShareLinkPrivateMessageHandler();
                        _currentInitializationParameters.CompletionMode = InitializationCompletionMode.Continue;
                    }
                }

                // Only Continue is upgraded, so in practice only text shares bring the already
                // running root activity forward instead of continuing initialization.
                if (ExternalActivationService.Instance.IsRootVmActive && _currentInitializationParameters.CompletionMode == InitializationCompletionMode.Continue)
                {
                    _currentInitializationParameters.CompletionMode = InitializationCompletionMode.BringRootActivityToFront;
                }

                return _currentInitializationParameters;
            }
            else
            {
                // Intents that are not ACTION_SEND get mode None, which InitializationComplete
                // treats like any unlisted mode and simply finishes initialization.
                _currentInitializationParameters.CompletionMode = InitializationCompletionMode.None;
                return _currentInitializationParameters;
            }
        }

        public override Task InitializationComplete()
        {
            try
            {
                // While permission is pending, nothing happens here; the permission callback takes
                // over the share.
                if (this.CurrentInitializationParameters == null ||
                    this.CurrentInitializationParameters.CompletionMode ==
                    InitializationCompletionMode.BreakOnSplashScreenForPermission)
                    return Task.CompletedTask;

                var completionMode = this.CurrentInitializationParameters.CompletionMode;
                var handler = this.CurrentInitializationParameters.IntentHandler;
                // The parameters are cleared before the handler runs, so a repeated call finds
                // null and returns without sharing again.
                this.CurrentInitializationParameters = null;

                // BringRootActivityToFront and Nothing run the handler and stop. Continue runs the
                // handler and then finishes initialization. Any other mode only finishes
                // initialization.
                switch (completionMode)
                {
                    case InitializationCompletionMode.BringRootActivityToFront:
                        handler.Handle(Intent, this);
                        return Task.CompletedTask;
                    case InitializationCompletionMode.Nothing:
                        handler.Handle(Intent, this);
                        return Task.CompletedTask;
                    case InitializationCompletionMode.Continue:
                        handler.Handle(Intent, this);
                        return FinishInit();
                    default:
                        return FinishInit();
                }
            }
            catch (Exception e)
            {
                // A failure is logged, and execution still falls through to FinishInit.
                AppLogger.Instance.TrackException(e, null);
            }

            return FinishInit();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // The mode is updated before the request code is checked, so it changes even for
            // unrelated permission requests.
            _currentInitializationParameters.CompletionMode = ExternalActivationService.Instance.IsRootVmActive ? InitializationCompletionMode.Continue : InitializationCompletionMode.Nothing;

            if (requestCode == REQUEST_STORAGE)
            {
                // The handler runs only for exactly one result that is granted; a denial leaves
                // the share unhandled.
                if ((grantResults.Length == 1) && (grantResults[0] == Permission.Granted))
                {
                    _currentInitializationParameters.IntentHandler.Handle(Intent, this);

                }

            }
        }
    }
}
