/*
 * One culture's version of questionnaire content: culture name, default-culture flag, optional
 * media, description and text.
 */
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class CachedContentSdo
    {
        public string CultureName { get; set; }
        /// <summary>
        /// QuestionaireSdoMapper.GetContent falls back to the first entry with this flag set when
        /// none of the user's cultures match.
        /// </summary>
        public bool IsDefaultCulture { get; set; }
        public MediaUploadSdo Media { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
    }
}
