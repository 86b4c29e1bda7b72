namespace Eltaria.Mobile.Core.ViewModels.Access.Authenticator;

/// <summary>
/// What the two-factor code screen hands back: whether a code was given, and the code.
/// </summary>
public class AuthenticatorResult
{
    public AuthenticatorResult(bool success, string authenticatorCode)
    {
        Success = success;
        AuthenticatorCode = authenticatorCode;
    }

    public bool Success { get; }

    public string AuthenticatorCode { get; }
}
