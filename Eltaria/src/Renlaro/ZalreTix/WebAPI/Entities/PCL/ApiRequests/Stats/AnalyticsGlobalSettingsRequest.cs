/*
 * Receives the one global analytics flag and turns it into the settings data object through ToSdo.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.Company.CopSettings;

    public class AnalyticsGlobalSettingsRequest
    {
        public bool AreGroupsHistorical { get; set; }

        /// <summary>
        /// Builds a new object on each call and copies the flag unchanged.
        /// </summary>
        public AnalyticsGlobalSettingsSdo ToSdo()
        {
            return new AnalyticsGlobalSettingsSdo
            {
                AreGroupsHistorical = AreGroupsHistorical
            };
        }
    }
}
