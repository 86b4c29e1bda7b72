using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// The app opened from its icon, or from a notification that the app built itself: such a
    /// notification carries its push parameters in the "socParams" extra, which are handed on as a
    /// push activation. Otherwise the app start alone does the work.
    /// </summary>
    public class MainIntentHandler : ISplashScreenIntentHandler
    {
        public void Handle(Intent intent, Activity activity)
        {
            var socParams = intent?.GetStringExtra("socParams");
            if (string.IsNullOrWhiteSpace(socParams))
            {
                return;
            }

            EltariaMvxMessenger.Instance.Publish(new ExternalActivationMessage(activity, socParams, ExternalActivationUtils.ActivationType.Push));
        }
    }
}
