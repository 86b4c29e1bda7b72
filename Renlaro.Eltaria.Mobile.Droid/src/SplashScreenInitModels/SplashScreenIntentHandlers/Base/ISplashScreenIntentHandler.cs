using Android.App;
using Android.Content;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base
{
    /// <summary>
    /// Reads the intent that opened the app (a share, a link, a push notification) and does what it
    /// asks, from the activity that received it.
    /// </summary>
    public interface ISplashScreenIntentHandler
    {
        void Handle(Intent intent, Activity activity);
    }
}
