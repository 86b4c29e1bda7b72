/*
 * Response object that adds a download link and a file size to the base controller response; each
 * constructor just forwards its arguments to the matching base constructor.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Share
{
    public class ShareVideoInstagramResponsePcl : ControllerResponsePcl
    {
        public ShareVideoInstagramResponsePcl() : base() { }
        public ShareVideoInstagramResponsePcl(bool s) : base(s) { }
        public ShareVideoInstagramResponsePcl(bool s, string m) : base(s, m) { }

        /// <summary>
        /// Stays null until a caller assigns a link.
        /// </summary>
        public string DownloadLink { get; set; } = null;
        public long FileSize { get; set; }
    }
}
