/*
 * Picks one translated entry from a collection for a requested culture, falling back step by step
 * to a looser match, then to an entry flagged as default, then to the first entry. Callers pass
 * getters, so any content type works; WallOfFameSdo passes CultureName and IsDefaultCulture.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject
{
    public static class TranslatedContentHelper
    {

        /// <summary>
        /// Tries an exact culture match, then the first two characters, so "fr-FR" finds a "fr"
        /// entry when no "fr-FR" entry exists.
        /// </summary>
        public static T GetContentForCulture<T>(IEnumerable<T> contents, string culture, Func<T, string> cultureGetter, Func<T, bool> defaultGetter = null)
        {
            // Null or empty input returns default before any getter runs.
            if(contents == null || !contents.Any())
            {
                return default;
            }

            // A null or empty culture is treated as "en".
            if (string.IsNullOrEmpty(culture))
            {
                culture = "en";
            }

            var result = contents.FirstOrDefault(content => cultureGetter(content) == culture);
            if (result == null)
            {
                result = contents.FirstOrDefault(content => cultureGetter(content) == culture?.Substring(0, 2));
                if (result == null)
                {
                    // The default flag is only consulted when a defaultGetter is given; otherwise
                    // the first entry is returned.
                    var defaultCulture = defaultGetter != null ? contents.FirstOrDefault(content => defaultGetter(content)) : default;
                    if (defaultCulture == null)
                    {
                        return contents.FirstOrDefault();
                    }
                    return defaultCulture;
                }
                return result;
            }
            return result;

        }

        /// <summary>
        /// Takes cultures in preference order and stops at the first exact match; unlike the
        /// single-culture method, no two-letter prefix is tried.
        /// </summary>
        public static T GetContentForCultures<T>(IEnumerable<T> contents, List<string> cultures, Func<T, string> cultureGetter, Func<T, bool> defaultGetter = null)
        {
            if (contents == null || !contents.Any())
            {
                return default;
            }

            foreach (var culture in cultures)
            {
                foreach (var content in contents)
                {
                    if (cultureGetter(content) == culture)
                    {
                        return content;
                    }
                }
            }

            // The fallback order is the same as GetContentForCulture: the default-flagged entry,
            // then the first entry.
            var defaultCulture = defaultGetter != null ? contents.FirstOrDefault(content => defaultGetter(content)) : default;
            if (defaultCulture == null)
            {
                return contents.FirstOrDefault();
            }
            return defaultCulture;
        }
    }
}
