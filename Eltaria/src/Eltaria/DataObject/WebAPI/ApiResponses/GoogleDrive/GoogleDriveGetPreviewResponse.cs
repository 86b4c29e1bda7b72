/*
 * Controller response with a preview Url that defaults to an empty string rather than null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class GoogleDriveGetPreviewResponse : ControllerResponsePcl
    {
        public string Url { get; set; } = string.Empty;
    }
}
