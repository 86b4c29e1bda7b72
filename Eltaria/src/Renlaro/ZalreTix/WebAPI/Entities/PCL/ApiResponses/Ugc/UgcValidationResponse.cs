/*
 * Adds no fields; a Ugc validation reply carries just the base response data.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Ugc
{
    public class UgcValidationResponse: ControllerResponsePcl
    {
    }
}
