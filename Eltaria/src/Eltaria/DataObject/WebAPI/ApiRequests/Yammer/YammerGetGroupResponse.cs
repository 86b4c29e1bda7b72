using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Yammer
{
    /// <summary>
    /// Get group for current yammer user
    /// </summary>
    public class YammerGetGroupResponse : ControllerResponsePcl
    {
        /// <summary>
        /// List of Yammer groups for the current user
        /// </summary>
        public List<object> Groups { get; set; }

        /// <summary>
        /// Configuration status for Yammer user configuration
        /// </summary>
        public YammerGetGroupsResponsePossibleValue ConfigurationStatus { get; set; }
    }
}
