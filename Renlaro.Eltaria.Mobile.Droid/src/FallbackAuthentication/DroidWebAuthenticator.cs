using System;
using Android.Content;
using Eltaria.Mobile.Core.Services.Authentication;

namespace Renlaro.Eltaria.Mobile.Droid.FallbackAuthentication
{
    /// <summary>
    /// Sign-in with a provider when no browser offers custom tabs: its UI is the browser on the
    /// provider's page (CallingUri). The provider then sends the user to the app's link, which the
    /// launcher activity hands back to the activity that asked (ExternalLoginIntentHandler), as
    /// after a custom tab.
    /// </summary>
    public class DroidWebAuthenticator
    {
        public DroidWebAuthenticator(AuthenticationParameters parameters, Action afterSuccessAction)
        {
            Parameters = parameters;
            AfterSuccessAction = afterSuccessAction;
        }

        public AuthenticationParameters Parameters { get; }

        public Action AfterSuccessAction { get; }

        public Intent GetUI(Context context)
        {
            return new Intent(Intent.ActionView, Android.Net.Uri.Parse(Parameters.CallingUri.ToString()));
        }
    }
}
