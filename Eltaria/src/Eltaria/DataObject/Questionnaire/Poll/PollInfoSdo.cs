/*
 * Plain data holder for a poll as shown to a reader: audience rule, resolved questions and
 * rewards, colour and theme palettes, reward and title texts, state and flags.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.Questionnaire.Common;
using Eltaria.DataObject.Theme;

namespace Eltaria.DataObject.Questionnaire.Poll
{
    public class PollInfoSdo
    {
        public Guid? AudienceRuleId { get; set; }
        public List<QuestionInfoSdo> QuestionList { get; set; }
        public List<RewardInfoSdo> RewardList { get; set; }
        public ContentColorSdo ColorPalette { get; set; }
        public ThemePaletteSdo ThemePalette { get; set; }

        public string RewardText { get; set; }
        public bool IsPollNoResult { get; set; }
        public string TitleText { get; set; }

        public PostQuestionnaireStateSdo QuestionnaireState { get; set; }

        /// <summary>
        /// The setter is internal, so only code in this assembly, such as PollInfoCachedSdo.GetSdo,
        /// can set it.
        /// </summary>
        public bool IsAnonymousStats { get; internal set; }
        /// <summary>
        /// PollInfoCachedSdo.GetSdo does not set this, so it stays false there unless a caller
        /// assigns it afterwards.
        /// </summary>
        public bool IsBonuslyEnabled { get; set; }
    }
}
