/*
 * Returns the result of a badge level upload by email as one result object.
 */
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.EmailUploader.Badge;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.Upload
{
    public class BadgeUploadEmailResponsePcl : ControllerResponsePcl
    {
        public UserBadgeLevelUploadResultSdo Result { get; set; }
    }
}
