/*
 * Response for removing MFA, carrying a NewKey string and an MfaUrl string.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Mfa;

public class RemoveMfaResponse : ControllerResponsePcl
{
    public string NewKey { get; set; }
    public string MfaUrl { get; set; }
}
