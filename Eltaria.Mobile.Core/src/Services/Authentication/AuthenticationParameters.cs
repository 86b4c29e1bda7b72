/*
 * Holds the settings for one authentication request: where it starts and where it returns, the
 * provider, the view location, any share request and the M365 flag.
 */
using Eltaria.Mobile.Core.Services.SocialActions.Models;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using System;

namespace Eltaria.Mobile.Core.Services.Authentication;

public class AuthenticationParameters
{
    public AuthenticationParameters()
    {
        // AuthorizationMode is the only property given a value here, AppRedirection. The others
        // keep their type defaults until something sets them.
        AuthorizationMode = SocialAuthorizationMode.AppRedirection;
    }

    public Uri CallingUri { get; set; }
    public Uri CallbackUri { get; set; }
    public AccessProviderTypeSdo Provider { get; set; }
    public ViewLocation Location { get; set; }
    public SocialAuthorizationMode AuthorizationMode { get; set; }
    public ShareRequest ShareRequest { get; set; }

    public bool IsM365AuthProcess { get; set; }
}
