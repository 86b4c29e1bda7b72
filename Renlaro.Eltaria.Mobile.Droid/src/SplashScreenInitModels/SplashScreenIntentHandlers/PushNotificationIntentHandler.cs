using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// A tapped push notification: its parameters ride in the "socParams" extra, or else in the
    /// link itself, and go to the external activation service, which opens the notification once
    /// the root screen is up.
    /// </summary>
    public class PushNotificationIntentHandler : ISplashScreenIntentHandler
    {
        public void Handle(Intent intent, Activity activity)
        {
            var socParams = intent.GetStringExtra("socParams") ?? intent.Data?.ToString();

            EltariaMvxMessenger.Instance.Publish(new ExternalActivationMessage(activity, socParams, ExternalActivationUtils.ActivationType.Push));
        }
    }
}
