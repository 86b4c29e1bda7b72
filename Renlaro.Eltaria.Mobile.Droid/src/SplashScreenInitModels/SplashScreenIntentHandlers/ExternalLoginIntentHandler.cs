using System;
using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// The redirect back from a sign-in custom tab: the address it carries goes, under the action
    /// "SplashScreenActivity.ActionCustomTabRedirect" and in the "url" extra, to the activity that
    /// opened the tab (SplashScreen.CurrentLoginActivity), which receives it in OnNewIntent.
    /// </summary>
    public class ExternalLoginIntentHandler : ISplashScreenIntentHandler
    {
        public void Handle(Intent intent, Activity activity)
        {
            var loginActivityType = SplashScreen.CurrentLoginActivity == null ? null : Type.GetType(SplashScreen.CurrentLoginActivity);
            if (loginActivityType == null)
            {
                return;
            }

            var redirectIntent = new Intent(activity, loginActivityType);
            redirectIntent.SetAction(SplashScreen.ActionCustomTabRedirect);
            redirectIntent.PutExtra("url", intent.Data?.ToString());
            // The activity that opened the tab is still in the task: it is brought back, not made
            // again.
            redirectIntent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            activity.StartActivity(redirectIntent);
            activity.Finish();
        }
    }
}
