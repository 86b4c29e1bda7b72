/*
 * Language and country settings for a channel's social accounts: a language restriction flag,
 * default cultures, language filters, string-keyed dictionaries of available locales and
 * countries, and target lists.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Channel.EditChannel
{
    public class SocialAccountDatasSdo
    {
        public bool RestrictLanguage { get; set; }
        /// <summary>
        /// DefaultCultures and DefaultCulture are separate properties; neither is derived from or
        /// checked against the other here.
        /// </summary>
        public List<string> DefaultCultures { get; set; }
        public string DefaultCulture { get; set; }
        public List<string> LanguageFilters { get; set; }

        public Dictionary<string, string> AvailableLocales { get; set; }
        public Dictionary<string, string> FilterPostsAvailableCountries { get; set; }
        public Dictionary<string, string> FilterPostsAvailableLocales { get; set; }
        public List<string> TargetCountries { get; set; }
        public List<string> TargetLocales { get; set; }
        public bool IncludeIfEmpty { get; set; }
    }
}
