/*
 * The quiz data sent to one user after localization: questions, rewards, palettes, the title and
 * reward texts, the state and flags. QuizzInfoCachedSdo.GetSdo fills every field except
 * IsBonuslyEnabled.
 */
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.Questionnaire.Common;
using Eltaria.DataObject.Theme;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire.Quizz
{
    public class QuizzInfoSdo
    {
        public QuizzInfoSdo()
        {
        }

        public Guid? AudienceRuleId { get; set; }
        public List<QuestionInfoSdo> QuestionList { get; set; }
        public List<RewardInfoSdo> RewardList { get; set; }
        public ContentColorSdo ColorPalette { get; set; }
        public ThemePaletteSdo ThemePalette { get; set; }
        public string RewardText { get; set; }
        public bool IsQuizzNoResult { get; set; }
        /// <summary>
        /// Filled from the chosen culture entry's Title.
        /// </summary>
        public string TitleText { get; set; }
        public PostQuestionnaireStateSdo QuestionnaireState { get; set; }
        public bool IsBonuslyEnabled { get; set; }
    }
}
