/*
 * OAuth request error kinds; None is value 0, so an unset field reads as no error.
 */
namespace Eltaria.Mobile.Common.Models.Authentication
{
    public enum OAuthAuthorizationRequestErrorType
    {
        None,
        Http,
        Unknow,
        Denied,
        Canceled,
        NonceError,
        UnptrustedSslCertificateError
    }
}
