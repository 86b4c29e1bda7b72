/*
 * Holds a quiz as cached, with texts for every culture, and builds from it the QuizzInfoSdo for
 * one user. GetSdo resolves one content entry through QuizzSdoMapper.GetContent for the title and
 * reward text. It turns each cached question and reward into its info form through their own
 * GetSdo, passing the same cultures and media base URL, and copies the palettes, the state and the
 * no-result flag. PostId, ChannelIdList and IsAnonymousStats are not carried into the result.
 */
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Edit;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.Questionnaire.Common;
using Eltaria.DataObject.Questionnaire.Quizz.Mapper;
using Eltaria.DataObject.Theme;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Questionnaire.Quizz
{
    public class QuizzInfoCachedSdo
    {
        public QuizzInfoCachedSdo()
        {
        }

        public Guid? AudienceRuleId { get; set; }
        public Guid PostId { get; set; }
        public bool IsQuizzNoResult { get; set; }
        public IEnumerable<Guid> ChannelIdList { get; set; }
        public List<QuizzCachedContentSdo> ContentList { get; set; }
        public List<QuestionCachedInfoSdo> QuestionList { get; set; }
        public List<RewardCachedInfoSdo> RewardList { get; set; }
        public ContentColorSdo ColorPalette { get; set; }
        public ThemePaletteSdo ThemePalette { get; set; }
        public PostQuestionnaireStateSdo QuestionnaireState { get; set; }
        public bool IsAnonymousStats { get; set; }
        /// <summary>
        /// Projects each cached reward into a new list in cached order; if RewardList is null,
        /// LINQ's Select throws ArgumentNullException.
        /// </summary>
        private List<RewardInfoSdo> GetRewardListSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            return RewardList.Select(reward => reward.GetSdo(userContentCultures, mediaBaseUrl)).ToList();
        }
        /// <summary>
        /// Does the same projection for questions, keeping their cached order.
        /// </summary>
        private List<QuestionInfoSdo> GetQuestionListSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            return QuestionList.Select(question => question.GetSdo(userContentCultures, mediaBaseUrl)).ToList();
        }
        /// <summary>
        /// Content is resolved first and without isNullAllowed, so a quiz with no matching or
        /// default culture entry throws NullReferenceException before any question or reward is
        /// built.
        /// </summary>
        public QuizzInfoSdo GetSdo(QuestionaireInfoRequestSdo request, List<string> userContentCultures, string mediaBaseUrl)
        {
            var content = QuizzSdoMapper.GetContent(this.ContentList, userContentCultures);

            // RewardText and TitleText both come from the one chosen culture entry, and
            // IsBonuslyEnabled keeps its default false.
            return new QuizzInfoSdo
            {
                AudienceRuleId = this.AudienceRuleId,
                QuestionList = GetQuestionListSdo(userContentCultures, mediaBaseUrl),
                RewardList = GetRewardListSdo(userContentCultures, mediaBaseUrl),
                ColorPalette = this.ColorPalette,
                ThemePalette = this.ThemePalette,
                RewardText = content.RewardTileText,
                TitleText = content.Title,
                IsQuizzNoResult = this.IsQuizzNoResult,
                QuestionnaireState = QuestionnaireState
            };
        }
    }
}
