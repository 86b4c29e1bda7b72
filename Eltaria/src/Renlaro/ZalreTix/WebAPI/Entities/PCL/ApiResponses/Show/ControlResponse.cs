/*
 * Adds nothing of its own and carries just the base response fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Show
{
    public class ControlResponse : ControllerResponsePcl
    {
    }
}
