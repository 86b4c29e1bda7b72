/*
 * Returns a list of lightweight category objects on top of the base response.
 */
using System.Collections.Generic;
using Eltaria.DataObject.ChannelCategory;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Category
{
    public class CategoryGetAllLightResponsePcl : ControllerResponsePcl
    {
        public IList<CategoryLightSdo> Categories { get; set; }
    }
}
