/*
 * Records one upload: file and blob names, a SasUri string, integers NbAdd and NbUpdate, the
 * upload date, an uploader, and a country name and code.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Mobile
{
    public class UploadHistoricSdo
    {
        public Guid Id { get; set; }

        public string FileName { get; set; }
        public string BlobFileName { get; set; }

        public string SasUri { get; set; }

        public int NbAdd { get; set; }

        public int NbUpdate { get; set; }

        public DateTime UploadDate { get; set; }

        public UserLightSdo Uploader { get; set; }

        public string CountryName { get; set; }

        public string CountryCode { get; set; }
    }
}
