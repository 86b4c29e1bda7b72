/*
 * Adds no members and reuses the shared controller response fields unchanged.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class MarkToDeleteResponsePcl : ControllerResponsePcl
    {

    }
}
