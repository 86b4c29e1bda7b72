/*
 * Resolves which culture's poll content a reader sees, with the same rules as
 * QuestionaireSdoMapper.GetContent but for PollCachedContentSdo entries.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Questionnaire.Poll.Mapper
{
    public static class PollSdoMapper
    {
        /// <summary>
        /// The user's culture order decides: for cultures [it, en] and contents en and fr
        /// (default), en is chosen; with no match the first default entry is returned, otherwise
        /// null if isNullAllowed is set, otherwise NullReferenceException.
        /// </summary>
        public static PollCachedContentSdo GetContent(List<PollCachedContentSdo> contentList,
            List<string> userContentCultures, bool isNullAllowed = false)
        {
            var displayCulture = userContentCultures.FirstOrDefault(c => contentList.Any(item => item.CultureName == c));

            if (!string.IsNullOrEmpty(displayCulture))
            {
                // With duplicate culture names in contentList, the first matching entry is
                // returned.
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

            throw new System.NullReferenceException("PollServiceMapper: Un utilisateur qui vient ici devrait avoir un contenu");
        }
    }
}
