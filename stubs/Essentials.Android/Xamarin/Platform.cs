// Stand-in for Xamarin.Essentials' Platform, the Android side of Essentials: it takes the activity
// it is started with. No permission request or browser sign-in is ever pending here, so the
// results and intents handed back to it have nothing to complete.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public static void OnNewIntent(Intent intent)
        {
        }
    }
}
