using Android.App;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class ActivityExtensions
    {
        /// <summary>
        /// An activity that is missing, finishing or destroyed can no longer show anything.
        /// </summary>
        public static bool IsActivityDead(this Activity activity)
        {
            return activity == null || activity.IsFinishing || activity.IsDestroyed;
        }

        public static bool IsActivityAlive(this Activity activity) => !activity.IsActivityDead();

        /// <summary>
        /// The width of the screen in pixels.
        /// </summary>
        public static int GetScreenWidth(this Activity activity)
        {
            return activity.Resources.DisplayMetrics.WidthPixels;
        }
    }
}
