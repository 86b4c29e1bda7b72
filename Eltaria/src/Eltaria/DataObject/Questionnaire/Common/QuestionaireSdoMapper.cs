/*
 * Resolves which culture's content a reader sees and builds media picture URLs from a URL
 * template. GetContent is shared by the cached question, answer and reward classes, each of which
 * decides whether a missing content may come back as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public static class QuestionaireSdoMapper
    {
        /// <summary>
        /// Picks by the order of userContentCultures, not of contentList; for cultures [de, fr] and
        /// contents fr and en (default), the result is fr. With no match it returns the first
        /// default entry; without one it returns null when isNullAllowed is set and otherwise
        /// throws NullReferenceException. A null userContentCultures makes the LINQ call throw
        /// ArgumentNullException.
        /// </summary>
        public static CachedContentSdo GetContent(List<CachedContentSdo> contentList, List<string> userContentCultures, bool isNullAllowed = false)
        {
            var displayCulture = userContentCultures.FirstOrDefault(c => contentList.Any(item => item.CultureName == c));

            if (!string.IsNullOrEmpty(displayCulture))
            {
                // If several entries share the chosen culture name, the first one in contentList
                // wins.
                return contentList.FirstOrDefault(item => item.CultureName == displayCulture);
            }

            //follow the domain culture, take the defaut culture
            var defaultContent = contentList.FirstOrDefault(item => item.IsDefaultCulture);

            if (defaultContent != null)
            {
                return defaultContent;
            }

            if (isNullAllowed)
            {
                return null;
            }

            throw new NullReferenceException("QuestionaireSdoMapper: Un utilisateur qui vient ici devrait avoir un contenu");
        }

        /// <summary>
        /// Fills the {{short}} and {{size}} placeholders in mediaBaseUrl; for template
        /// /media/{{size}}/{{short}} and Short abc, the result puts MediaSize.Large's text in the
        /// size slot and abc in the short slot. A null media yields an empty string and the
        /// template is not touched.
        /// </summary>
        internal static string GetPictureUrl(MediaUploadSdo media, string mediaBaseUrl)
        {
            if (media == null)
            {
                return string.Empty;
            }

            return mediaBaseUrl
                .Replace("{{short}}", media.Short)
                .Replace("{{size}}", MediaSize.Large.ToString());
        }
    }
}
