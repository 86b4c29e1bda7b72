/*
 * Picks, from an incoming Android intent, the splash-screen intent handler and how initialization
 * completes. The action, and for view intents the activation type parsed from the data URI, select
 * a handler. Media shares are queued while storage permission is missing. An already active root
 * view model turns a plain continue into bringing the root activity forward, and unmatched intents
 * fall back to the main handler.
 */
using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Extensions.Security;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class IntentExtensions
    {
        public static SplashScreenInitializationParameters GetInitializationParameters(this Intent intent, Activity activity)
        {
            var initParameters = new SplashScreenInitializationParameters();

            // An intent with no action gets default parameters, and none of the checks below run.
            if (intent.Action == null)
            {
                return initParameters;
            }

            //ref: https://developer.android.com/training/articles/android-13-permissions-updates
            if (intent.Action == Intent.ActionMain)
            {
                // Launcher starts return here, before storage permission or root view model state
                // is read, so they are never promoted to bring the root activity forward.
                initParameters.CompletionMode = InitializationCompletionMode.Continue;
                initParameters.IntentHandler = new MainIntentHandler();

                return initParameters;
            }
            
            // Both states are read once and reused by the branches and by the adjustments after
            // them.
            var isStoragePermissionGranted = activity.IsStoragePermissionGranted();
            var isRootVmActive = ExternalActivationService.Instance.IsRootVmActive;

            var activationType = ExternalActivationUtils.ActivationType.None;

            // Only view intents carry a link to classify; for every other action the type stays
            // None, so no link branch can match.
            if (intent.Action == Intent.ActionView)
            {
                activationType = ExternalActivationUtils.GetActivationType(intent.Data.ToString());
            }

            if (activationType == ExternalActivationUtils.ActivationType.Push)
            {
                initParameters.CompletionMode = InitializationCompletionMode.Continue;
                initParameters.IntentHandler = new PushNotificationIntentHandler();
            }
            else if (intent.Action == Intent.ActionSend && intent.Type.StartsWith("image/"))
            {
                // Media shares need storage access, so without permission completion is queued
                // instead of continued.
                initParameters.CompletionMode = isStoragePermissionGranted ? InitializationCompletionMode.Continue : InitializationCompletionMode.Queue;
                initParameters.IntentHandler = new SingleMediaIntentHandler();
            }
            else if (intent.Action == Intent.ActionSend && intent.Type.StartsWith("video/"))
            {
                initParameters.CompletionMode = isStoragePermissionGranted ? InitializationCompletionMode.Continue : InitializationCompletionMode.Queue;
                initParameters.IntentHandler = new SingleMediaIntentHandler();
            }
            else if (intent.Action == Intent.ActionSendMultiple)
            {
                initParameters.CompletionMode = isStoragePermissionGranted ? InitializationCompletionMode.Continue : InitializationCompletionMode.Queue;
                initParameters.IntentHandler = new MultipleMediaIntentHandler();
            }
            else if (intent.Action == Intent.ActionSend && intent.Type.StartsWith("text/plain"))
            {
                initParameters.CompletionMode = InitializationCompletionMode.Continue;
                initParameters.IntentHandler = new ShareLinkIntentHandler();
            }
            else if (activationType == ExternalActivationUtils.ActivationType.Invite && !EltariaApiSecurity.Instance.IsUserConnected())
            {
                // Only a disconnected user gets the invitation handler; for a connected user an
                // invite fails this check and reaches the open-link branch below with type Invite.
                initParameters.CompletionMode = InitializationCompletionMode.Continue;
                initParameters.IntentHandler = new InvitationLinkIntentHandler();
            }
            else if (activationType == ExternalActivationUtils.ActivationType.Oauth)
            {
                // OAuth returns complete with Nothing, which the root adjustment below leaves
                // unchanged.
                initParameters.CompletionMode = InitializationCompletionMode.Nothing;
                initParameters.IntentHandler = new ExternalLoginIntentHandler();
            }
            else if (activationType != ExternalActivationUtils.ActivationType.None && activationType != ExternalActivationUtils.ActivationType.Oauth)
            {
                // Any other parsed type opens as a link, and the type is passed to the handler.
                initParameters.CompletionMode = InitializationCompletionMode.Continue;
                initParameters.IntentHandler = new OpenLinkIntentHandler(activationType);
            }

            // Only Continue is promoted; Queue and Nothing keep their mode even while a root view
            // model is active.
            if (isRootVmActive && initParameters.CompletionMode == InitializationCompletionMode.Continue)
            {
                initParameters.CompletionMode = InitializationCompletionMode.BringRootActivityToFront;
            }

            // Reached when no branch matched, for example a send of type application/pdf or a view
            // link parsed as None; the mode is set here from the root view model state.
            if (initParameters.IntentHandler == null)
            {
                initParameters.CompletionMode = isRootVmActive ? InitializationCompletionMode.BringRootActivityToFront : InitializationCompletionMode.Continue;
                initParameters.IntentHandler = new MainIntentHandler();
            }

            return initParameters;
        }
    }
}
