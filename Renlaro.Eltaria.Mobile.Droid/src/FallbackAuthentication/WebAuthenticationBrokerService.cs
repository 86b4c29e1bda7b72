using System;
using Eltaria.Mobile.Core.Services.Authentication;

namespace Renlaro.Eltaria.Mobile.Droid.FallbackAuthentication
{
    /// <summary>
    /// Gives the authenticator of a provider sign-in that can't go through a custom tab.
    /// </summary>
    public class WebAuthenticationBrokerService
    {
        public DroidWebAuthenticator ProceedToAuthentication(AuthenticationParameters parameters, Action afterSuccessAction)
        {
            return new DroidWebAuthenticator(parameters, afterSuccessAction);
        }
    }
}
