namespace Eltaria.Mobile.Core.Services.Authentication;

/// <summary>
/// A sign-in code request kept while the user waits for the code: the e-mail it was sent to,
/// whether it is for a registration, and the OpenEltaria key it was asked with.
/// </summary>
public class CodeRegistrationInfo
{
    public string Email { get; set; }

    public bool RegisterMode { get; set; }

    public string OpenEltariaKey { get; set; }
}
