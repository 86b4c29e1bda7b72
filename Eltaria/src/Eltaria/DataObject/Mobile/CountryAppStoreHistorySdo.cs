/*
 * Groups one country's upload history entries with its licence counts; the country name comes from
 * the first entry, and the licences left are computed on each read.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Mobile
{
    public class CountryAppStoreHistorySdo
    {
        public CountryAppStoreHistorySdo(List<UploadHistoricSdo> list, string countryCode , int nbLicence , int nbConsummed)
        {
            AppCountryModelList = list;
            // A null or empty list gives an empty name rather than null.
            CountryName = list?.FirstOrDefault()?.CountryName ?? "";
            CountryCode = countryCode;
            NbLicences = nbLicence;
            NbAssignedLicences = nbConsummed;
        }
        public List<UploadHistoricSdo> AppCountryModelList { get; set; }
        public string CountryName { get; set; }
        public string CountryCode { get; set; }
        public int NbLicences { get; set; }
        public int NbAssignedLicences { get; set; }
        /// <summary>
        /// Not clamped: 5 licences with 7 assigned gives -2.
        /// </summary>
        public int NbLicencesLeft => NbLicences - NbAssignedLicences;
    }
}
