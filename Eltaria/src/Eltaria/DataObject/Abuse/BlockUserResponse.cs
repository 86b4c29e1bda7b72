/*
 * Adds no members beyond the shared ControllerResponsePcl fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.Abuse
{
    public class BlockUserResponse : ControllerResponsePcl
    {
    }
}
