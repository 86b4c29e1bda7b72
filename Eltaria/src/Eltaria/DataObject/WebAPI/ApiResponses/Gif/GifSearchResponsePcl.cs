/*
 * Controller response returning GIF search results as a list of GifItemSdo items.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Gif;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Gif
{
    public class GifSearchResponsePcl : ControllerResponsePcl
    {
        public List<GifItemSdo> Results { get; set; }
    }
}
