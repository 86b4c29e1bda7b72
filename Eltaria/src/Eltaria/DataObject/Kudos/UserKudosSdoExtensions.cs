using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Kudos
{
    public static class UserKudosSdoExtensions
    {
        public static string GetName(this UserKudosSdo kudos, string culture)
        {
            return kudos.ContentList.GetName(culture);
        }

        /// <summary>
        /// The content of the culture, else of its two-letter language, else the default one, else
        /// the first; a null or empty culture counts as "en", and no content gives an empty string.
        /// </summary>
        public static string GetName(this IEnumerable<KudosContentSdo> contents, string culture)
        {
            if (string.IsNullOrEmpty(culture))
                culture = "en";
            if (contents == null || !contents.Any())
                return string.Empty;

            var shortCulture = culture.Length >= 2 ? culture.Substring(0, 2) : culture;
            var content = contents.FirstOrDefault(c => c.CultureName == culture)
                          ?? contents.FirstOrDefault(c => c.CultureName == shortCulture)
                          ?? contents.FirstOrDefault(c => c.IsDefault)
                          ?? contents.FirstOrDefault();
            return content?.Name ?? string.Empty;
        }
    }
}
