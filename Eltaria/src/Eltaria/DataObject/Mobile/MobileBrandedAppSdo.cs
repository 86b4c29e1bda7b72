/*
 * Names one app by id and name and maps string keys to per-country upload histories.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Mobile
{
    public class MobileBrandedAppSdo
    {
        public Guid AppId { get; set; }
        public string Name { get; set; }
        public Dictionary<string, CountryAppStoreHistorySdo> UploadHistoricList { get; set; }
    }
}
