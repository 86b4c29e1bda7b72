/*
 * Quiz question holding its answers, its link data and the rule that limits how many answers may
 * be chosen. Clone copies the question and maps both answers and content through their own Clone
 * methods. GetAllowedBounds passes the answer rule, its two numbers and the answer count to
 * PollAnswerTypeSdoExtension.GetAllowedBounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Eltaria.DataObject.Post.Poll;
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzQuestionSdo : PostQuizzContentSdo
    {
        /// <summary>
        /// Internal use
        /// </summary>
        public string Link { get; set; }
        /// <summary>
        /// Internal use
        /// </summary>
        public PostLinkTypeSdo LinkType { get; set; }
        /// <summary>
        /// Internal use
        /// </summary>
        public Guid? LinkId { get; set; }

        /// <summary>
        /// Primary and secondary numbers for AnswerType's rule. The secondary number is used only
        /// by BetweenNumber.
        /// </summary>
        public int NbAuthorizedAnswers { get; set; }
        public int NbAuthorizedAnswersSecondary { get; set; }

        public QuestionTypeSdo QuestionType { get; set; }
        public PollAnswerTypeSdo AnswerType { get; set; }
        public string AnswerTip { get; set; }
        public IEnumerable<PostQuizzAnswerSdo> AnswerList { get; set; }

        public PostQuizzQuestionSdo Clone()
        {
            // AnswerList and ContentList are copied with deferred Select. The copies are rebuilt
            // on each enumeration and follow later changes to the source sequences.
            return new PostQuizzQuestionSdo
            {
                Link = Link,
                LinkType = LinkType,
                LinkId = LinkId,
                NbAuthorizedAnswers = NbAuthorizedAnswers,
                NbAuthorizedAnswersSecondary = NbAuthorizedAnswersSecondary,
                QuestionType = QuestionType,
                AnswerType = AnswerType,
                AnswerList = AnswerList?.Select(a => a.Clone()),
                Text = Text,
                Id = Id,
                IsAdd = IsAdd,
                IsFirst = IsFirst,
                IsFixed = IsFixed,
                IsNotEditable = IsNotEditable,
                IsRemoved = IsRemoved,
                NbUserAnswers = NbUserAnswers,
                Position = Position,
                ContentList = ContentList?.Select(c => c.Clone())
            };
        }

        /// <summary>
        /// Retourne la limite inférieure et supérieure du nombre de réponses autorisées,
        /// à partir du type de réponse et du nombre de réponses.
        /// </summary>
        public (int NbAnswersInferiorBound, int NbAnswersSuperiorBound) GetAllowedBounds()
        {
            // A null AnswerList counts as zero answers. Example: MinNumber with
            // NbAuthorizedAnswers 2 and four answers gives (2, 4), and NoRestriction with no
            // answers gives (0, 0).
            return AnswerType
                .GetAllowedBounds(NbAuthorizedAnswers, NbAuthorizedAnswersSecondary, AnswerList?.Count() ?? 0);
        }
    }
}
