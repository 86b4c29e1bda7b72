/*
 * Turns the outcome of an external provider sign-in into a messenger message. Each Report method
 * reads the provider, location and mode from CurrentAuthenticationParameters, publishes one
 * message and then clears those parameters. A report that arrives while the parameters are null
 * does nothing, so only the first report after the parameters are set is published. Provider
 * sign-ins and cancellations or errors produce an authorization message, while a successful M365
 * sign-in produces a social networks update instead.
 */
namespace Eltaria.Mobile.Core.Services.Authentication
{
    using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
    using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
    using Mobile.Common.Models.Authentication;
    using Mobile.Common.Models.SocialNetworks;
    using Mobile.Common.Models;
    using Mobile.Core.Messenging;
    using Mobile.Core.Messenging.UserProfile;
    using Mobile.EmbeddedResources;
    using System.Linq;
    using System.Web;

    public class OAuthService : ServiceBase
    {
        /// <summary>
        /// Has to be set before a Report call has any effect; each report consumes it and clears
        /// it.
        /// </summary>
        public AuthenticationParameters CurrentAuthenticationParameters { get; set; }

        #region Singleton Management

        private static OAuthService _instance;
        private static readonly object Instancelock = new object();

        public static OAuthService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new OAuthService();
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// shareTargetNetwork is passed only into the provider authorization message; the M365
        /// branch uses neither it nor the response text.
        /// </summary>
        public void ReportOk(string response, Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo? shareTargetNetwork = null)
        {
            if (CurrentAuthenticationParameters == null)
            {
                return;
            }
            // This code is called when receiving back control from the provider login page. this means the
            // user provider connection authorization has been successfully performed or not.
            if (!CurrentAuthenticationParameters.IsM365AuthProcess)
            {
                // we are in a provider authentication process
                var message = new MvxMsgProviderAuthorization(
                    this,
                    response,
                    CurrentAuthenticationParameters.Provider,
                    CurrentAuthenticationParameters.Location,
                    CurrentAuthenticationParameters.AuthorizationMode,
                    OAuthAuthorizationRequestErrorType.None,
                    shareTargetNetwork: shareTargetNetwork);

                EltariaMvxMessenger.Instance.Publish(message);
            }
            else
            {
                // we are in a M365 auth process            
                // build the respone almost like a standard api response
                var apiResponse = new ControllerResponsePcl(true);
                // The M365 branch publishes a social networks update that wraps the success
                // response, rather than an authorization message.
                EltariaMvxMessenger.Instance.Publish(new MvxSocialNetworksUpdateMessage(apiResponse));
            }
            // done
            CurrentAuthenticationParameters = null;
        }

        public void ReportCancel()
        {
            if (CurrentAuthenticationParameters == null)
            {
                return;
            }

            // The literal "cancel" travels as the response text, paired with
            // Canceled.
            var message = new MvxMsgProviderAuthorization(
                this,
                "cancel",
                CurrentAuthenticationParameters.Provider,
                CurrentAuthenticationParameters.Location,
                CurrentAuthenticationParameters.AuthorizationMode,
                OAuthAuthorizationRequestErrorType.Canceled);

            EltariaMvxMessenger.Instance.Publish(message);
            // Clearing the parameters makes later reports for the same sign-in return early.
            CurrentAuthenticationParameters = null;
        }

        /// <summary>
        /// errorMessage takes the place of the response text in the published message, and
        /// errorType is passed through as the error kind.
        /// </summary>
        public void ReportError(OAuthAuthorizationRequestErrorType errorType, string errorMessage)
        {
            if (CurrentAuthenticationParameters == null)
            {
                return;
            }

            var message = new MvxMsgProviderAuthorization(
                this,
                errorMessage,
                CurrentAuthenticationParameters.Provider,
                CurrentAuthenticationParameters.Location,
                CurrentAuthenticationParameters.AuthorizationMode,
                errorType);

            EltariaMvxMessenger.Instance.Publish(message);
            CurrentAuthenticationParameters = null;
        }
    }
}
