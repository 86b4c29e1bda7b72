/*
 * Response object carrying an access token together with report and workspace identifiers.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.Report
{
    public class ReportTokenResponse : ControllerResponsePcl
    {
        public ReportTokenResponse()
        {
            // Each new instance starts marked successful; the Success flag comes from the base
            // response.
            this.Success = true;
        }
        public string AccessToken { get; set; }
        public string ReportId { get; set; }
        public string WorkspaceId { get; set; }
    }
}
