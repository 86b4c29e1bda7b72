/*
 * Session-level record with URL, code, metadata and dates; GetUrlType defers to the metadata.
 */
using Newtonsoft.Json;
using System;

namespace Eltaria.DataObject.Leads.SessionApi
{
    public class SelvatixSessionDataSdo
    {
        public string Url { get; set; }
        public string Code { get; set; }
        public SelvatixSessionDataMetadatasSdo Metadatas { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime HitDate { get; set; }

        /// <summary>
        /// Returns -1 when Metadatas is null; otherwise the answer comes from Metadatas.GetUrlType,
        /// called with -1.
        /// </summary>
        public int GetUrlType()
        {
            return Metadatas?.GetUrlType(-1) ?? -1;
        }
    }
}
