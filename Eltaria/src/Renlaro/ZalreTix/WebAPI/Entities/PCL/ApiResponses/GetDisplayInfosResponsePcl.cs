/*
 * Wraps a single DisplayInfos object inside a controller response.
 */
using Eltaria.DataObject.Share;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class GetDisplayInfosResponsePcl : ControllerResponsePcl
    {
        public DisplayInfos DisplayInfos { get; set; }
    }
}
