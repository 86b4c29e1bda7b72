/*
 * Social authorization flow modes; Undefined is value 0, so an unset field reads Undefined rather
 * than a real mode.
 */
namespace Eltaria.Mobile.Common.Models.SocialNetworks
{
    public enum SocialAuthorizationMode
    {
        Undefined, 
        Login,
        Register,
        Add,
        Remove,
        Scope,
        Reconnection,
        AccessToken,
        AppRedirection,
        Both,
        CheckEmailConnection,
        Edit,
        Mobile,
        Server,
        Share,
        SsoAccountCreation,
        UserAndPages
    }
}
