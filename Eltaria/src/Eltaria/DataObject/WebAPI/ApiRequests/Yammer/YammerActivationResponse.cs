using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Company.Yammer;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Yammer
{
    /// <summary>
    /// Returns details of Yammer activation 
    /// </summary>
    public class YammerActivationResponse : ControllerResponsePcl
    {
        /// <summary>
        /// Yammer enabled?
        /// </summary>
        public bool IsYammerEnabled { get; set; }

        /// <summary>
        /// User connected to yammer?
        /// </summary>
        public bool IsUserYammerConnected { get; set; }

        /// <summary>
        /// Yammer group bound to Eltaria
        /// </summary>
        public YammerGroupLight YammerGroup { get; set; }

        /// <summary>
        /// Current company permalink name
        /// </summary>
        public string CurrentCompanyPermalink { get; set; }

    }
}
