/*
 * Holds country and locale targeting for a feed as code-to-label dictionaries and turns the labels
 * into display text. Each formatting method builds on the list strings, which join only the
 * dictionary values. A null or empty dictionary therefore gives an empty string and drops that
 * part from the output.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.SocialAccount
{
    public class FeedTargetingSdo
    {
        public Dictionary<string, string> CountryCodes { get; set; }
        public Dictionary<string, string> LocaleCodes { get; set; }
        public bool HasCountryCodes => CountryCodes != null && CountryCodes.Any();
        public bool HasLocaleCodes => LocaleCodes != null && LocaleCodes.Any();

        public bool IncludeIfEmpty { get; set; }
        public bool SupportsNativeFeedTargeting { get; set; }
        public string CountriesListStr => CountryCodes != null ? string.Join(", ", CountryCodes.Values.ToList()) : "";
        public string LocalesListStr => LocaleCodes != null ? string.Join(", ", LocaleCodes.Values.ToList()) : "";

        public string GetCountriesListString(string prefix)
        {
            return string.IsNullOrEmpty(CountriesListStr) ? "" : prefix + " : " + CountriesListStr;
        }

        public string GetLanguagesListString(string prefix)
        {
            return string.IsNullOrEmpty(LocalesListStr) ? "" : prefix + " : " + LocalesListStr;
        }

        public string ToCustomString(string lblCountry = "Countries", string lblLocales = "Locales")
        {
            var country = string.IsNullOrEmpty(CountriesListStr) ? "" : $"{lblCountry} : {CountriesListStr}.";
            var locales = string.IsNullOrEmpty(LocalesListStr) ? "" : $"{lblLocales} : {LocalesListStr}.";
            // With countries France and Germany and no locales the result is "Countries : France,
            // Germany."; when both parts are present, one space joins them.
            return country.Length > 0 && locales.Length > 0 ? country + " " + locales : country + locales;
        }
    }
}
