using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities.IntentHandlersActivities;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid
{
    /// <summary>
    /// The app's launcher activity. Android opens it for the app's icon, a tapped notification, a
    /// link to the app and the redirect back from a sign-in custom tab. Like the share targets, it
    /// starts MvvmCross's setup and, once that is complete, hands the intent to the handler its
    /// action calls for, then runs the app start, which opens sign-in or the root screen.
    /// </summary>
    [Activity(MainLauncher = true,
        NoHistory = true,
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/SplashTheme")]
    [IntentFilter(new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "syvitec")]
    public class SplashScreen : BaseIntentHandlerActivity
    {
        /// <summary>
        /// The action under which the address of a sign-in redirect goes to the activity that
        /// opened the custom tab.
        /// </summary>
        public const string ActionCustomTabRedirect = "SplashScreenActivity.ActionCustomTabRedirect";

        // Request code of the storage permission request (see RequestStoragePermission).
        public const int REQUEST_STORAGE = 1;

        /// <summary>
        /// Which feature asked for the last permission; its result handler reads it.
        /// </summary>
        public static RequestPermissionOrigin CurrentRequestPermissionOrigin { get; set; }

        /// <summary>
        /// Full type name of the activity that opened a sign-in custom tab, which the redirect
        /// goes back to.
        /// </summary>
        public static string CurrentLoginActivity { get; set; }

        protected override SplashScreenInitializationParameters GetInitializationParameters(Activity activity)
        {
            return activity.Intent.GetInitializationParameters(activity);
        }

        /// <summary>
        /// Ends the wait for the storage permission: once the activity is resumed, setup's
        /// completion runs again and goes on, reading the shared media only if the permission was
        /// granted.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            var parameters = CurrentInitializationParameters;
            if (parameters == null || parameters.CompletionMode != InitializationCompletionMode.BreakOnSplashScreenForPermission)
            {
                return;
            }

            parameters.CompletionMode = ExternalActivationService.Instance.IsRootVmActive
                ? InitializationCompletionMode.BringRootActivityToFront
                : InitializationCompletionMode.Continue;

            if (requestCode != REQUEST_STORAGE || grantResults.Length != 1 || grantResults[0] != Permission.Granted)
            {
                parameters.IntentHandler = new MainIntentHandler();
            }
        }
    }
}
