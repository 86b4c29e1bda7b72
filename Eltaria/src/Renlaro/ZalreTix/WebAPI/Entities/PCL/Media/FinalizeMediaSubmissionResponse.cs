/*
 * Response to finalizing a media submission, extending the shared controller response with the
 * resulting media and its URL.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Exceptions.VideoConnectors;
using Eltaria.DataObject.Media.MediaAccess;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class FinalizeMediaSubmissionResponse : ControllerResponsePcl
    {
        public string MediaUrl { get; set; }
        public MediaSdo Media { get; set; }

        /// <summary>
        /// Typed by VideoConnectorNotFoundExceptionTypeSdo to report which video connector lookup
        /// failure applies.
        /// </summary>
        public VideoConnectorNotFoundExceptionTypeSdo VideoConnectorNotFoundType { get; set; }
    }
}
