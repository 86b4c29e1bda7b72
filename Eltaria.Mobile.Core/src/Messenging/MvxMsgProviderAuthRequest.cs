using System;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.SocialNetworks;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks the screen on top to open a provider's sign-in page: the page to call, the URL the provider
    /// calls back, the screen that asked for it and why.
    /// </summary>
    public class MvxMsgProviderAuthRequest : MvxMessage
    {
        public MvxMsgProviderAuthRequest(
            object sender,
            ViewLocation requestLocation,
            AccessProviderTypeSdo provider,
            Uri callingUri,
            Uri callbackUri,
            SocialAuthorizationMode authorizationMode,
            bool useViewController = false,
            bool showLoaderDuringAuthProcess = false)
            : base(sender)
        {
            RequestLocation = requestLocation;
            Provider = provider;
            CallingUri = callingUri;
            CallbackUri = callbackUri;
            AuthorizationMode = authorizationMode;
            UseViewController = useViewController;
            ShowLoaderDuringAuthProcess = showLoaderDuringAuthProcess;
        }

        public ViewLocation RequestLocation { get; }

        public AccessProviderTypeSdo Provider { get; }

        public Uri CallingUri { get; }

        public Uri CallbackUri { get; }

        public SocialAuthorizationMode AuthorizationMode { get; }

        public bool UseViewController { get; }

        public bool ShowLoaderDuringAuthProcess { get; }
    }
}
