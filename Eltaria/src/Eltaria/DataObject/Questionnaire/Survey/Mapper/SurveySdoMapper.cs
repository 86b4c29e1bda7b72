/*
 * Chooses the survey content entry for a user's languages. It takes the first culture in the
 * user's list that has an entry, falls back to the entry flagged IsDefaultCulture, and when
 * neither exists returns null if the caller allows it or throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Questionnaire.Common;
using Eltaria.DataObject.SupportMyCause;
using Eltaria.DataObject.SupportMyCause.Admin;

namespace Eltaria.DataObject.Questionnaire.Survey.Mapper
{
    public static class SurveySdoMapper
    {
        public static SurveyCachedContentSdo GetContent(List<SurveyCachedContentSdo> contentList, List<string> userContentCultures, bool isNullAllowed = false)
        {
            // The user's list is scanned in order, so with ["de","en"] and entries for "en" and
            // "it", "en" is chosen. A culture name that is null or empty can never count as a
            // match.
            string displayCulture = userContentCultures.FirstOrDefault(c => contentList.Any(item => item.CultureName == c));

            if (!string.IsNullOrEmpty(displayCulture))
            {
                return contentList.FirstOrDefault(item => item.CultureName == displayCulture);
            }

            // When several entries are flagged as default, the first one in the list is used.
            SurveyCachedContentSdo defaultContent = contentList.FirstOrDefault(item => item.IsDefaultCulture);
            if (defaultContent != null)
            {
                return defaultContent;
            }

            if (isNullAllowed)
            {
                return null;
            }

            // NullReferenceException is thrown here when the caller did not pass isNullAllowed as
            // true.
            throw new NullReferenceException("SurveyServiceMapper: Un utilisateur qui vient ici devrait avoir un contenu");


        }
    }
}
