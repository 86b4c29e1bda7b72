/*
 * Request to fetch a text track through a proxy by URL and hash, optionally forcing download.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class TextTrackProxyRequestPcl
    {
        public string Url { get; set; }
        public string Hash { get; set; }
        public bool ForceDownload { get; set; }
    }
}
