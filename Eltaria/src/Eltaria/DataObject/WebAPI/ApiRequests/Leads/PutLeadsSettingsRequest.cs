/*
 * Carries the same CopId, site and form fields as LeadsSettingsRequest plus a list of
 * LeadsSettingsSdo entries; Settings may arrive null.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Leads;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Leads
{

    public class PutLeadsSettingsRequest
    {
        public Guid CopId { get; set; }
        public string SelectedSite { get; set; }
        public string SelectedForm { get; set; }
        public List<LeadsSettingsSdo> Settings { get; set; }
    }
}
