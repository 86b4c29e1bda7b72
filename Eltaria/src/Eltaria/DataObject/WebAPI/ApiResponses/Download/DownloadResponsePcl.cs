/*
 * Controller response returning one Url. The boolean constructor hands its flag to the base
 * constructor.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Download
{
    public class DownloadResponsePcl : ControllerResponsePcl
    {
        public DownloadResponsePcl()
        {
        }

        public DownloadResponsePcl(bool s) : base(s)
        {
        }

        public string Url { get; set; }
    }
}
