/*
 * Builds AuthenticationParameters through chained setters that each write into one pending
 * instance and return the builder. Build hands that instance over and drops the builder's
 * reference to it. The next setter or Build call then starts again from a fresh, default-valued
 * instance. Values set before a Build do not carry over into later builds, and later calls do not
 * change an object that was already returned. One builder can therefore produce several
 * independent parameter sets in turn.
 */
using Eltaria.Mobile.Core.Services.SocialActions.Models;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using System;

namespace Eltaria.Mobile.Core.Services.Authentication;

public class AuthenticationParametersBuilder
{
    /// <summary>
    /// This is the instance being filled. It is null right after Build, which is why every method
    /// below recreates it before writing.
    /// </summary>
    private AuthenticationParameters _parameters;

    public AuthenticationParametersBuilder()
    {
        _parameters = new AuthenticationParameters();
    }

    public AuthenticationParametersBuilder CallingUri(Uri callingUri)
    {
        // The null check is what lets the builder be reused after Build. Without it, a setter
        // called after Build would throw a NullReferenceException.
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }

        _parameters.CallingUri = callingUri;

        return this;
    }

    public AuthenticationParametersBuilder CallingUri(string callingUri)
    {
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }

        // new Uri(string) throws ArgumentNullException for null and UriFormatException for a
        // string it cannot parse as a URI. This overload therefore fails at the call site, where
        // the Uri overload would store the value as given.
        _parameters.CallingUri = new Uri(callingUri);

        return this;
    }

    public AuthenticationParametersBuilder CallbackUri(Uri callbackUri)
    {
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }

        _parameters.CallbackUri = callbackUri;

        return this;
    }

    public AuthenticationParametersBuilder CallbackUri(string callbackUri)
    {
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }

        _parameters.CallbackUri = new Uri(callbackUri);

        return this;
    }

    public AuthenticationParametersBuilder Provider(AccessProviderTypeSdo provider)
    {
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }

        _parameters.Provider = provider;

        return this;
    }

    public AuthenticationParametersBuilder Location(ViewLocation location)
    {
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }

        _parameters.Location = location;

        return this;
    }

    public AuthenticationParametersBuilder AuthorizationMode(SocialAuthorizationMode authorizationMode)
    {
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }

        _parameters.AuthorizationMode = authorizationMode;

        return this;
    }

    public AuthenticationParametersBuilder ShareRequest(ShareRequest shareRequest)
    {
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }
        _parameters.ShareRequest = shareRequest;

        return this;
    }

    public AuthenticationParametersBuilder IsM365AuthProcess(bool isM365AuthProcess)
    {
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }

        _parameters.IsM365AuthProcess = isM365AuthProcess;

        return this;
    }

    /// <summary>
    /// If nothing was set since the last Build, the result is a new instance with only
    /// AuthorizationMode defaulted.
    /// </summary>
    public AuthenticationParameters Build()
    {
        if (_parameters is null)
        {
            _parameters = new AuthenticationParameters();
        }

        var cpy = _parameters;

        // Clearing the reference is what separates builds. The next setter call creates a new
        // object instead of mutating the one returned here.
        _parameters = null; // force instanciate a new Parameters

        return cpy;
    }
}
