/*
 * Holds a token and a sub-manifest path for an HLS manifest request.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    public class HLSManifestRequestInfo
    {
        public string AESToken { get; set; }
        public string SubManifestPath { get; set; }
    }
}
