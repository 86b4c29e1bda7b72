using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Mobile;

namespace Eltaria.DataObject.WebAPI.MobileApp
{
    /// <summary>
    /// EnableHuawei sits outside Infos and reads false whenever it is not set.
    /// </summary>
    public class MobileAppInfosResponse : ControllerResponsePcl
    {
        /// <summary>
        /// Full mobile app informations
        /// </summary>
        public MobileAppInfosSdo Infos { get; set; }

        /// <summary>
        /// Is Huawei is activated for this client
        /// </summary>
        public bool EnableHuawei { get; set; }
    }
}
