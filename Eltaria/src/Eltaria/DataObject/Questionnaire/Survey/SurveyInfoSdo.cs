/*
 * The survey data sent to one participant, built by SurveyInfoCachedSdo.GetSdo. It holds the rules
 * panel, the proposition form, the localized questions and rewards, the colors, the reward text,
 * the project state and the proposition limit.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Questionnaire.Common;
using Eltaria.DataObject.SupportMyCause;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    public class SurveyInfoSdo
    {
        public SurveyInfoSdo()
        {
        }

        public Guid? AudienceRuleId { get; set; }
        /// <summary>
        /// Built from the same culture entry as RewardText, with its image resolved against the
        /// media base URL.
        /// </summary>
        public RuleInfoSdo LeftRules { get; set; }
        public PropositionInfoSdo MandatoryInfos { get; set; }
        public List<QuestionInfoSdo> QuestionList { get; set; }
        public List<RewardInfoSdo> RewardList { get; set; }
        public ContentColorSdo ColorPalette { get; set; }
        public string RewardText { get; set; }
        public int NbMaxPropostions { get; set; }
        public SmcProjectStateSdo ProjectState { get; set; }
    }
}
