/*
 * Controller response returning the URL of an archive. The boolean constructor passes its flag to
 * the base constructor.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GdprRequest
{
    public class DownloadMyArchiveResponsePcl : ControllerResponsePcl
    {
        public DownloadMyArchiveResponsePcl()
        {
        }

        public DownloadMyArchiveResponsePcl(bool s) : base(s)
        {
        }

        public string Url { get; set; }
    }
}
