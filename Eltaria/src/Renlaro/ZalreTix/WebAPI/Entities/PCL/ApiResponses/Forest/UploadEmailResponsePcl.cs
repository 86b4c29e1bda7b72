/*
 * Returns an email upload result compared against a company; the result may be null.
 */
using Eltaria.DataObject.EmailUploader;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Forest
{
    public class UploadEmailResponsePcl : ControllerResponsePcl
    {
        public EmailUploaderResultAndCompanyCompareSdo? Result { get; set; }
    }
}
