/*
 * Response carrying a single integer count of user request kinds, zero unless assigned, with an
 * explicit parameterless constructor.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    public class CountUserRequestKindResponse : ControllerResponsePcl
    {
        public int Count { get; set; }

        public CountUserRequestKindResponse()
        {
        }
    }
}
