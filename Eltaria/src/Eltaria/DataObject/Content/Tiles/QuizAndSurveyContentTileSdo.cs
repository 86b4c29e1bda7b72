/*
 * Abstract image tile shared by quiz and survey tiles. Subclasses supply the content type, post
 * type and subtype. This class adds the questionnaire state, participant count, reward data,
 * colors, participation flags, and the submission and result dates.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Content.Tiles.PostSocTiles;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Content.Tiles
{
    public abstract class QuizAndSurveyContentTileSdo : PostSocImageContentTileSdo
    {
        public QuizAndSurveyContentTileSdo(ContentTypeDiscriminatorSdo type, PostSocTypeSdo postSocType, PostSocSubtypeSdo? postSocSubType) : base(type, postSocType, postSocSubType)
        { }
        public PostQuestionnaireStateSdo State { get; set; }
        public int NbParticipants { get; set; }
        public QuizzAndSurveyRewardSdo Reward { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can enumerate it without a null check unless it is
        /// later set to null.
        /// </summary>
        public List<QuizzAndSurveyRewardPointsSdo> RewardPoints { get; set; } = new List<QuizzAndSurveyRewardPointsSdo>();
        public QuizAndSurveyColorsSdo Colors { get; set; }

        public bool HasParticipated { get; set; }

        /// <summary>
        /// if quiz or poll has no result
        /// </summary>
        public bool IsQuizzOrPollNoResult { get; set; }

        public System.DateTime? SubmissionEndDate { get; set; }
        public System.DateTime? ResultsBeginDate { get; set; }

    }
}
