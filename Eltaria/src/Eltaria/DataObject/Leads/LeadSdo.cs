/*
 * Defines the lead payload and the types that go with it. LeadSdo holds one form submission: its
 * raw data as a single string, plus nested form, request and Selvatix details. The other classes
 * carry the available sites and forms, per-field display settings, and lead counts per post or per
 * user. All are plain property bags with no validation, so any rule on these values lives in the
 * code that fills or reads them.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Leads
{
    public class LeadSdo
    {
        public string Version { get; set; }

        //Id lead
        public Guid Id { get; set; }

        public string SiteId { get; set; }

        //Guid/form (c'est pour cela que form est un string pour respecter la correct ecriture des guid)
        public string FormId { get; set; }

        public DateTime Date { get; set; }

        public string SocIdDataKeyForSession { get; set; }

        public string Url { get; set; }

        // All data
        public string Data { get; set; }

        public LeadFormInfosSdo Form { get; set; }

        public LeadRequestInfosSdo LeadRequestInfos { get; set; }

        public string VersionJs { get; set; }

        public bool IsEventMode { get; set; }

        public SelvatixDataSdo SelvatixData { get; set; }
    }

    public class LeadSiteFormSdo
    {
        public string Site { get; set; }
        public List<string> Forms { get; set; }
    }

    public class LeadsSettingsResult
    {
        public IEnumerable<string> AvailableSite { get; set; }
        public IEnumerable<string> AvailableForm { get; set; }
        public IEnumerable<LeadsSettingsSdo> Settings { get; set; }
    }

    public class LeadsSettingsSdo
    {

        public Guid ConfigId { get; set; }

        public string FieldName { get; set; }

        public string FieldRenamed { get; set; }

        public string LabelName { get; set; }

        public bool IsDisplayed { get; set; }

        public bool IsMandatory { get; set; }

        /// <summary>
        /// Held as plain text; nothing in this class compiles it or tests it against a value.
        /// </summary>
        public string RegexRule { get; set; }
       
    }

    public class LeadStatsPostSdo
    {
        public int LeadCount { get; set; }

        public Guid PostId { get; set; }

        public int NbTot { get; set; }
    }

    public class LeadStatsUserSdo
    {
        public int LeadCount { get; set; }

        public Guid UsrId { get; set; }

        public int NbTot { get; set; }
    }

}
