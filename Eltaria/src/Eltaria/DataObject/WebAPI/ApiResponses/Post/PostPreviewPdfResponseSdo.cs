/*
 * Controller response whose only constructor passes true to the base and stores the document URL;
 * the page count and title are set afterwards.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post
{
    public class PostPreviewPdfResponseSdo : ControllerResponsePcl
    {
        public PostPreviewPdfResponseSdo(string docUrl) : base(true)
        {
            DocUrl = docUrl;
        }

        public string DocUrl { get; set; }
        public int TotalPages { get; set; }
        public string Title { get; set; }
    }
}
