using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.SocialNetworks;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// The outcome of a provider's sign-in page: the raw response, the provider, the screen that
    /// asked for it and why, and the error, if any. ShareTargetNetwork is set when the sign-in
    /// was asked for to share on that network.
    /// </summary>
    public class MvxMsgProviderAuthorization : MvxMessage
    {
        public MvxMsgProviderAuthorization(
            object sender,
            string responseString,
            AccessProviderTypeSdo provider,
            ViewLocation location,
            SocialAuthorizationMode authorizationMode,
            OAuthAuthorizationRequestErrorType error,
            bool isAdditionnalAccount = false,
            SocialNetworkNameSdo? shareTargetNetwork = null)
            : base(sender)
        {
            ResponseString = responseString;
            Provider = provider;
            Location = location;
            AuthorizationMode = authorizationMode;
            Error = error;
            IsAdditionnalAccount = isAdditionnalAccount;
            ShareTargetNetwork = shareTargetNetwork;
        }

        public string ResponseString { get; }

        public AccessProviderTypeSdo Provider { get; }

        public ViewLocation Location { get; }

        public SocialAuthorizationMode AuthorizationMode { get; }

        public OAuthAuthorizationRequestErrorType Error { get; }

        public bool IsAdditionnalAccount { get; }

        public SocialNetworkNameSdo? ShareTargetNetwork { get; }
    }
}
