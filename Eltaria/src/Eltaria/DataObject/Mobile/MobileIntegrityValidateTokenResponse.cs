/*
 * Extends ControllerResponsePcl with three independent flags, IsSafe, IsRooted and IsCorrupted,
 * each false by default.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.Mobile
{
    public class MobileIntegrityValidateTokenResponse : ControllerResponsePcl
    {
        public bool IsSafe { get; set; }

        public bool IsRooted { get; set; }
        public bool IsCorrupted { get; set; }
    }
}
