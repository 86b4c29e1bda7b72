/*
 * Returns the media uploader infos for user publishing in one property.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Media;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserPublishing
{
    public class LoadMediaContextResponsePcl : ControllerResponsePcl
    {
        public UploaderInfosSdo MediaUploaderInfos { get; set; }
    }
}
