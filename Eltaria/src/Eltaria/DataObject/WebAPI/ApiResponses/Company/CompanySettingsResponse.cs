/*
 * Plain company payload with identifier, name, permalinks, a time zone string and two
 * CompanySetting lists for general and privacy settings. Unlike most responses here, it has no
 * ControllerResponsePcl base.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Company
{
    public class CompanySettingsResponse
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        public List<CompanySetting> Settings { get; set; }
        public List<CompanySetting> PrivacySettings { get; set; }
        
        public string Permalink { get; set; }
        public string NetworkPermalink { get; set; }

        public string TimeZone { get; set; }
    }
}
