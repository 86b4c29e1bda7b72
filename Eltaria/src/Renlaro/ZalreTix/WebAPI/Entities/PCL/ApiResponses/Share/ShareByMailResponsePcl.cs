using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Share;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share
{
    /// <summary>
    /// Result of share by mail process
    /// </summary>
    public class ShareByMailResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// Parameterless, so serializers can build the object.
        /// </summary>
        public ShareByMailResponsePcl()
        {
        }


        /// <summary>
        /// Sets the flag only; the content stays null.
        /// </summary>
        public ShareByMailResponsePcl(bool success) : base(success)
        {
        }

        /// <summary>
        /// Having content means success, so Success is true.
        /// </summary>
        public ShareByMailResponsePcl(ShareByMailContentSdo shareByMailContent) : base(true)
        {
            ShareByMailContent = shareByMailContent;
        }

        /// <summary>
        /// Content of share by mail
        /// </summary>
        public ShareByMailContentSdo ShareByMailContent { get; set; }
    }
}
