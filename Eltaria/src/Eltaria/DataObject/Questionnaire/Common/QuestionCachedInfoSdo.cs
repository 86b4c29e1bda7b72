/*
 * Cached question that holds per-culture content and cached answers, and turns them into a plain
 * QuestionInfoSdo for one reader. It resolves the question's own content, builds the picture URL
 * from that content's media, copies the scalar fields, then maps each cached answer through its
 * own GetSdo.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class QuestionCachedInfoSdo : QuestionInfoSdo
    {
        public List<CachedContentSdo> ContentList { get; set; }
        public List<AnswerInfoCachedSdo> AnswerListCached { get; set; }

        internal QuestionInfoSdo GetSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            // Called without isNullAllowed, so a question with no matching culture and no default
            // entry throws NullReferenceException here, before anything else is built.
            var content = QuestionaireSdoMapper.GetContent(ContentList, userContentCultures);

            var questionInfoSdo = new QuestionInfoSdo
            {
                Text = content.Text,
                PictureUrl = QuestionaireSdoMapper.GetPictureUrl(content.Media, mediaBaseUrl),
                Link = Link,
                AnswerType = AnswerType,
                LinkId = LinkId,
                LinkType = LinkType,
                NbUserAnswers = NbUserAnswers,
                QuestionType = QuestionType,
                Position = Position,
                SlidePosition = SlidePosition,
                Id = Id,
                CanAddOptions = CanAddOptions,
                IsMandatory = IsMandatory,
                NbAuthorizedAnswers = NbAuthorizedAnswers,
                NbAuthorizedAnswersSecondary = NbAuthorizedAnswersSecondary
            };

            // When there are no cached answers, AnswerList is left null rather than empty.
            if (AnswerListCached != null)
            {
                questionInfoSdo.AnswerList = AnswerListCached.Select(ans => ans.GetSdo(userContentCultures, mediaBaseUrl)).ToList();
            }

            return questionInfoSdo;
        }
    }
}
