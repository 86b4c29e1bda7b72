/*
 * Describes a beacon to forward: target SasUri, HTTP method, body content and a blob-storage flag.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    public class PlayerBeaconRequest
    {
        public bool ToBlobStorage;
        public string SasUri { get; set; }
        public string HttpMethod { get; set; }
        public string Content { get; set; }
    }
}
