/*
 * Receives plain-text shares and hands them to ShareLinkPrivateMessageHandler, choosing between
 * continuing the normal app start and bringing RootActivity forward.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities.IntentHandlersActivities
{
    [Activity(NoHistory = true,
        MainLauncher = false,
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/SplashTheme")]
    [IntentFilter(new[] { Intent.ActionSend },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataMimeType = "text/plain",
        Label = "@string/chat_share_link_intent_label")]
    public class ShareLinkPrivateMessageActivity : BaseIntentHandlerActivity
    {
        protected override SplashScreenInitializationParameters GetInitializationParameters(Activity activity)
        {
            var splashScreenInitializationParameters = new SplashScreenInitializationParameters();
            if (activity.Intent.Action == Intent.ActionSend && activity.Intent.Type.StartsWith("text/plain"))
            {
                // Continue makes the base class run the handler and then the app start.
                splashScreenInitializationParameters.CompletionMode = InitializationCompletionMode.Continue;
                splashScreenInitializationParameters.IntentHandler = new ShareLinkPrivateMessageHandler();
                // When the root view model is already active, RootActivity is brought forward
                // instead. The handler still runs afterwards.
                if (ExternalActivationService.Instance.IsRootVmActive && splashScreenInitializationParameters.CompletionMode == InitializationCompletionMode.Continue)
                {
                    // Last call was opened straight to the ExternalActivationVm. 
                    // We need to navigate back to the RootActivity
                    splashScreenInitializationParameters.CompletionMode = InitializationCompletionMode.BringRootActivityToFront;
                }
            }
            else
            {
                // Anything other than a plain-text send gets None, so only the app start runs.
                splashScreenInitializationParameters.CompletionMode = InitializationCompletionMode.None;
            }

            return splashScreenInitializationParameters;
        }
    }
}
