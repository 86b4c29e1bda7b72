using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Company.Yammer;


namespace Eltaria.DataObject.WebAPI.ApiRequests.Yammer
{
    /// <summary>
    /// Okay let's set it !
    /// </summary>
    public class YammerSetGroupResponse : ControllerResponsePcl
    {
        /// <summary>
        /// Returns the newly assigned Yammer group
        /// </summary>
        public YammerGroupLight YammerGroup { get; set; }
    }
}
