/*
 * Cached answer that carries its text per culture and builds a plain AnswerInfoSdo for one reader.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class AnswerInfoCachedSdo : AnswerInfoSdo
    {
        public List<CachedContentSdo> ContentList { get; set; }

        /// <summary>
        /// Copies the scalar fields, then swaps Text for the content chosen by
        /// QuestionaireSdoMapper.GetContent for the user's cultures.
        /// </summary>
        internal AnswerInfoSdo GetSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            var answerInfoSdo = new AnswerInfoSdo
            {
                Id = Id,
                IsGoodAnswer = IsGoodAnswer,
                Position = Position,
                NbUserAnswers = NbUserAnswers,
                Text = Text,
                IsAddOptions = IsAddOptions
            };

            // isNullAllowed is true, so an answer with no matching culture and no default entry
            // yields null rather than an exception.
            var content = QuestionaireSdoMapper.GetContent(ContentList, userContentCultures, true);

            // With no content found, the answer keeps the cached base Text it was copied from.
            if (content == null)
            {
                return answerInfoSdo;
            }

            answerInfoSdo.Text = content.Text;

            return answerInfoSdo;
        }
    }
}
