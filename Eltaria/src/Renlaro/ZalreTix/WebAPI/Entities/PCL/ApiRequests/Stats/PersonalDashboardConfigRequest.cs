namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System.Collections.Generic;

    /// <summary>
    /// Contains the data needed to save config of personal dashboard.
    /// </summary>
    public class PersonalDashboardConfigRequest
    {
        /// <summary>
        /// The sort of config of personal dashboard.
        /// </summary>
        public string PersonalDashboardConfig { get; set; }
    }
}
