/*
 * Controller response for an external image search. It carries a result count that is stored
 * separately from the Results list of ExternalImageSdo items.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.ExternalImage;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.ExternalImage
{
    public class ExternalImageSearchResponse: ControllerResponsePcl
    {
        public int ResultCount { get; set; }
        public IList<ExternalImageSdo> Results { get; set; }
    }
}
