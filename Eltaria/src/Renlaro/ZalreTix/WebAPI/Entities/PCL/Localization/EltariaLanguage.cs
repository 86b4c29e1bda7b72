/*
 * Holds one language entry as plain settable properties: culture, language and region names in
 * general and local forms, codes, and an in-app availability flag.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Localization
{
    public class EltariaLanguage
    {
        public Guid Id { get; set; }
        public string CultureName { get; set; }
        public string LocalLanguageRegion { get; set; }
        public string Language { get; set; }
        public string LocalLanguage { get; set; }
        public string CodeRegion { get; set; }
        public string Code { get; set; }
        public bool AvailableInApp { get; set; }
    }
}
