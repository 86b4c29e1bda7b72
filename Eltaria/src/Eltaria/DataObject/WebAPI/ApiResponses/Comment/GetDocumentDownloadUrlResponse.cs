/*
 * Controller response returning two URL strings for a document, one to download it and one to view
 * it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Comment
{
    public class GetDocumentDownloadUrlResponse : ControllerResponsePcl
    {
        public string DocumentDownloadUrl { get; set; }
        public string DocumentViewUrl { get; set; }
    }
}
