/*
 * Picks the quiz content entry for a user's languages. It takes the first preferred culture that
 * has content, else the entry marked as the default culture. If neither exists, it returns null
 * when allowed and otherwise throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Questionnaire.Common;

namespace Eltaria.DataObject.Questionnaire.Quizz.Mapper
{
    public static class QuizzSdoMapper
    {
        public static QuizzCachedContentSdo GetContent(List<QuizzCachedContentSdo> contentList, List<string> userContentCultures, bool isNullAllowed = false)
        {
            // The user's order of preference wins: with cultures ["fr","en"] and content only in
            // "en" and "de", the result is "en".
            string displayCulture = userContentCultures.FirstOrDefault(c => contentList.Any(item => item.CultureName == c));

            if (!string.IsNullOrEmpty(displayCulture))
            {
                return contentList.FirstOrDefault(item => item.CultureName == displayCulture);
            }

            QuizzCachedContentSdo defaultContent = contentList.FirstOrDefault(item => item.IsDefaultCulture);
            if (defaultContent != null)
            {
                return defaultContent;
            }

            if (isNullAllowed)
            {
                return null;
            }

            // This is reached only when no preferred culture matches, no entry is marked default
            // and isNullAllowed is false.
            throw new NullReferenceException("QuizzServiceMapper: Un utilisateur qui vient ici devrait avoir un contenu");
        }
    }
}
