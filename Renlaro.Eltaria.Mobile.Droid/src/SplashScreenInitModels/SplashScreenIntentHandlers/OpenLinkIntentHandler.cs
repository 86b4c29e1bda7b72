using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// A link to the app (a post, a channel, a challenge...): handed to the external activation
    /// service with the kind the link was found to be, which opens it once the root screen is up.
    /// </summary>
    public class OpenLinkIntentHandler : ISplashScreenIntentHandler
    {
        private readonly ExternalActivationUtils.ActivationType _activationType;

        public OpenLinkIntentHandler(ExternalActivationUtils.ActivationType activationType)
        {
            _activationType = activationType;
        }

        public void Handle(Intent intent, Activity activity)
        {
            EltariaMvxMessenger.Instance.Publish(new ExternalActivationMessage(activity, intent.Data?.ToString(), _activationType));
        }
    }
}
