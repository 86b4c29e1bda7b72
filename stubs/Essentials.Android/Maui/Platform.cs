// Stand-in for Microsoft.Maui.ApplicationModel's Platform, the Android side of Essentials: it
// takes the activity it is started with.
using Android.App;
using Android.OS;

namespace Microsoft.Maui.ApplicationModel
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }
    }
}
