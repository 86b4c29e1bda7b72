/*
 * Response that adds the uploader information for a media context to the shared controller fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Media;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class MediaContextResponsePcl : ControllerResponsePcl
    {
        public UploaderInfosSdo UploaderInfos { get; set; }
    }
}
