/*
 * Chooses the display language for the user from a list of available languages.
 */
using Eltaria.DataObject.Language;
using Eltaria.Mobile.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Core.Helpers
{
    public static class UserHelper
    {
        /// <summary>
        /// A blank culture means the device UI language is used, as its lowercase two-letter code:
        /// for example "fr-FR" becomes "fr". Otherwise ShortId must exactly equal defaultCulture.
        /// With no match, the first list entry is returned, or null if the list is empty.
        /// </summary>
        public static LanguageSdo GetUserCurrentLanguageSdo(string defaultCulture, List<LanguageSdo> displayLanguagesList)
        {
            if (string.IsNullOrWhiteSpace(defaultCulture))
            {
                var currentLanguage = displayLanguagesList.Safe().FirstOrDefault(l => l.ShortId == System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLowerInvariant());
                if (currentLanguage != null)
                    return currentLanguage;
            }
            else
            {
                var userDefinedLanguage = displayLanguagesList.Safe().FirstOrDefault(l => l.ShortId == defaultCulture);
                if (userDefinedLanguage != null)
                    return userDefinedLanguage;
            }

            return displayLanguagesList.Safe().FirstOrDefault();
        }
    }
}
