/*
 * Empty response type: only the fields inherited from ControllerResponsePcl are sent.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Mfa;

public class AddMfaResponse : ControllerResponsePcl
{ }
