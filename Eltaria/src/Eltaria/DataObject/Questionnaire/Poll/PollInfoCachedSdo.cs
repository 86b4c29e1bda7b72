/*
 * Cached form of a poll that builds the PollInfoSdo served to one reader. GetSdo first resolves
 * the poll's own content for the user's cultures, then maps every cached question and reward
 * through their GetSdo methods, which resolve their own content the same way. Palettes, state and
 * flags are copied as they are. A missing content throws at whichever level first lacks both a
 * matching culture and a default entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Edit;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.Questionnaire.Common;
using Eltaria.DataObject.Questionnaire.Poll.Mapper;
using Eltaria.DataObject.Theme;

namespace Eltaria.DataObject.Questionnaire.Poll
{
    public class PollInfoCachedSdo
    {
        public Guid? AudienceRuleId { get; set; }
        public Guid PostId { get; set; }
        public bool IsPollNoResult { get; set; }
        public IEnumerable<Guid> ChannelIdList { get; set; }
        /// <summary>
        /// Per-culture poll texts; GetSdo reads the Title and RewardTileText of the entry chosen
        /// from here.
        /// </summary>
        public List<PollCachedContentSdo> ContentList { get; set; }
        public List<QuestionCachedInfoSdo> QuestionList { get; set; }
        public List<RewardCachedInfoSdo> RewardList { get; set; }
        public ContentColorSdo ColorPalette { get; set; }
        public ThemePaletteSdo ThemePalette { get; set; }
        public PostQuestionnaireStateSdo QuestionnaireState { get; set; }
        public bool IsAnonymousStats { get; set; }
        /// <summary>
        /// Each reward resolves its own content and throws if none fits, so one bad reward aborts
        /// the whole mapping. A null RewardList makes Select throw ArgumentNullException.
        /// </summary>
        private List<RewardInfoSdo> GetRewardListSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            return RewardList.Select(reward => reward.GetSdo(userContentCultures, mediaBaseUrl)).ToList();
        }

        /// <summary>
        /// Each question also maps its answers; a null QuestionList makes Select throw
        /// ArgumentNullException.
        /// </summary>
        private List<QuestionInfoSdo> GetQuestionListSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            return QuestionList.Select(question => question.GetSdo(userContentCultures, mediaBaseUrl)).ToList();
        }

        public PollInfoSdo GetSdo(QuestionaireInfoRequestSdo request, List<string> userContentCultures, string mediaBaseUrl)
        {
            // Resolved before any question or reward is mapped, so a poll with no usable content
            // fails here first with NullReferenceException.
            var pollContent = PollSdoMapper.GetContent(ContentList, userContentCultures);

            // Inside the initializer, questions are mapped before rewards, so a question with no
            // content fails before any reward is looked at.
            return new PollInfoSdo
            {
                AudienceRuleId = AudienceRuleId,
                QuestionList = GetQuestionListSdo(userContentCultures, mediaBaseUrl),
                RewardList = GetRewardListSdo(userContentCultures, mediaBaseUrl),
                ColorPalette = ColorPalette,
                ThemePalette = ThemePalette,
                RewardText = pollContent.RewardTileText,
                TitleText = pollContent.Title,
                IsPollNoResult = IsPollNoResult,
                QuestionnaireState = QuestionnaireState,
                IsAnonymousStats = IsAnonymousStats
            };
        }
    }
}
