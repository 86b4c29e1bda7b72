/*
 * Outcome of a web authentication attempt. Unknown is the default value, zero.
 */
namespace Renlaro.Eltaria.Mobile.Droid.FallbackAuthentication
{
    public enum DroidWebAuthenticationStatus
    {
        Unknown,
        Success,
        Error
    }
}
