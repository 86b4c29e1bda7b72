/*
 * Holds a survey as cached, with texts for every culture, and derives two localized views from it.
 * GetSdo builds the participant's SurveyInfoSdo. One content entry from SurveySdoMapper.GetContent
 * feeds the rules panel and the reward text. PropositionInfos localizes the proposition form and
 * its categories, and questions and rewards are localized one by one. GetAdminSdo reuses only the
 * proposition and question steps for the admin detail view. Every step receives the same culture
 * list.
 */
using Eltaria.DataObject.Post.Edit;
using Eltaria.DataObject.Questionnaire.Common;
using Eltaria.DataObject.Questionnaire.Survey.Mapper;
using Eltaria.DataObject.SupportMyCause;
using Eltaria.DataObject.SupportMyCause.Admin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    public class SurveyInfoCachedSdo
    {
        public SurveyInfoCachedSdo()
        {
        }

        public Guid? AudienceRuleId { get; set; }
        public Guid PostId { get; set; }
        public IEnumerable<Guid> ChannelIdList { get; set; }
        public List<SurveyCachedContentSdo> ContentList { get; set; }
        public PropositionInfoCachedSdo PropositionInfos { get; set; }
        public List<QuestionCachedInfoSdo> QuestionList { get; set; }
        public List<RewardCachedInfoSdo> RewardList { get; set; }
        public ContentColorSdo ColorPalette { get; set; }
        /// <summary>
        /// Copied unchanged into SurveyInfoSdo.
        /// </summary>
        public int NbMaxPropostions { get; set; }
        public SmcProjectStateSdo ProjectState { get; set; }
        /// <summary>
        /// Localizes rewards in cached order into a new list; if RewardList is null, Select throws
        /// ArgumentNullException.
        /// </summary>
        private List<RewardInfoSdo> GetRewardListSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            return RewardList.Select(reward => reward.GetSdo(userContentCultures, mediaBaseUrl)).ToList();
        }
        /// <summary>
        /// Does the same for questions and serves both GetSdo and GetAdminSdo.
        /// </summary>
        private List<QuestionInfoSdo> GetQuestionListSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            return QuestionList.Select(question => question.GetSdo(userContentCultures, mediaBaseUrl)).ToList();
        }
        /// <summary>
        /// The survey content is resolved once and shared by the rules panel and RewardText, so
        /// both show the same culture. Missing content throws NullReferenceException, because
        /// isNullAllowed is not passed.
        /// </summary>
        public SurveyInfoSdo GetSdo(SurveyInfoRequestSdo request, List<string> userContentCultures, string mediaBaseUrl)
        {
            var content = SurveySdoMapper.GetContent(this.ContentList, userContentCultures);

            // PropositionInfos.GetSdo resolves its own content list and each category's list, so
            // those texts can come from a different culture entry than the rules panel.
            return new SurveyInfoSdo
            {
                AudienceRuleId = this.AudienceRuleId,
                LeftRules = GetRuleSdo(content, mediaBaseUrl),
                MandatoryInfos = this.PropositionInfos.GetSdo(userContentCultures),
                QuestionList = GetQuestionListSdo(userContentCultures, mediaBaseUrl),
                RewardList = GetRewardListSdo(userContentCultures, mediaBaseUrl),
                ColorPalette = this.ColorPalette,
                RewardText = content.RewardTileText,
                ProjectState = ProjectState,
                NbMaxPropostions = NbMaxPropostions
            };
        }

        /// <summary>
        /// Only the proposition form and the questions are built, and the survey's own content list
        /// is never resolved. A survey without a matching survey content entry therefore does not
        /// throw here, unlike in GetSdo.
        /// </summary>
        public SmcAdminPropositionDetailSurveySdo GetAdminSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            return new SmcAdminPropositionDetailSurveySdo
            {
                MandatoryInfos = this.PropositionInfos.GetSdo(userContentCultures),
                QuestionList = GetQuestionListSdo(userContentCultures, mediaBaseUrl)
            };
        }
        /// <summary>
        /// ImageUrl comes from the content's Media through QuestionaireSdoMapper.GetPictureUrl with
        /// the media base URL; the other fields are copied text from the same entry.
        /// </summary>
        private RuleInfoSdo GetRuleSdo(SurveyCachedContentSdo content, string mediaBaseUrl)
        {
            return new RuleInfoSdo
            {
                ImageUrl = QuestionaireSdoMapper.GetPictureUrl(content.Media, mediaBaseUrl),
                Cgu = content.Cgu,
                CguTitle = content.CguTitle,
                SubmitText = content.SubmitText,
                SubmitTitle = content.SubmitTitle,
                Title = content.Title
            };
        }
    }
}
