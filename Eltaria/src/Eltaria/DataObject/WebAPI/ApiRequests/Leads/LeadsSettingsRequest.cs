/*
 * Pairs a CopId with the selected site and form strings; no attributes validate them.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Leads
{
    public class LeadsSettingsRequest
    {
        public Guid CopId { get; set; }
        public string SelectedSite { get; set; }
        public string SelectedForm { get; set; }
    }
}
