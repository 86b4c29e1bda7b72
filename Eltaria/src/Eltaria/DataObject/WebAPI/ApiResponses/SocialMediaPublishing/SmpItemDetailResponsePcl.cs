/*
 * Response object wrapping a single item detail record on top of the base controller response. Its
 * constructors add no logic of their own and just forward to the base class.
 */
using System.Runtime.InteropServices.ComTypes;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialMediaPublishing;
using Eltaria.DataObject.SocialMediaPublishing.Detail;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialMediaPublishing
{
    public class SmpItemDetailResponsePcl : ControllerResponsePcl
    {
        public SmpItemDetailResponsePcl() : base() { }
        public SmpItemDetailResponsePcl(bool success) : base(success) { }
        public SmpItemDetailResponsePcl(bool success, string message) : base(success, message) { }

        /// <summary>
        /// No initializer, so this is null until a caller sets it.
        /// </summary>
        public SmpItemDetailDataSdo SmpItemDetail { get; set; }
    }
}
