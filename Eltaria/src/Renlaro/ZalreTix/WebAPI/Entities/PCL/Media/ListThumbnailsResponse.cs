/*
 * Response carrying a video connector's thumbnail entries as a list, which is null unless
 * assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Media;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class ListThumbnailsResponse : ControllerResponsePcl
    {
        public List<VideoConnectorThumbInfoEntrySdo> Thumbnails { get; set; }
    }
}
