using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// An invitation link opened while no user is signed in: the external activation service keeps
    /// its key, which the sign-in screen reads to register the invited user.
    /// </summary>
    public class InvitationLinkIntentHandler : ISplashScreenIntentHandler
    {
        public void Handle(Intent intent, Activity activity)
        {
            EltariaMvxMessenger.Instance.Publish(new ExternalActivationMessage(activity, intent.Data?.ToString(), ExternalActivationUtils.ActivationType.Invitation));
        }
    }
}
