/*
 * Returns the result of an email upload checked against a company.
 */
using Eltaria.DataObject.EmailUploader;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Common
{
    public class UploadEmailResponsePcl : ControllerResponsePcl
    {
        public EmailUploaderResultValidOnCompanySdo Result { get; set; }
    }
}
