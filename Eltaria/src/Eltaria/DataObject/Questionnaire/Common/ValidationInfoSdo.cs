/*
 * Plain data holder for everything needed to validate a questionnaire submission for one post:
 * channels, per-question and per-reward rules, update-related state, and result and reward fields
 * grouped in regions. The class has no logic; the region labels only group the properties.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class ValidationInfoSdo
    {
        public Guid PostId { get; set; }
        /// <summary>
        /// All three collections are typed as IEnumerable and have no initializer, so they stay
        /// null unless a caller assigns them.
        /// </summary>
        public IEnumerable<Guid> PostSocChannels { get; set; }
        public IEnumerable<QuestionValidationInfoSdo> QuestionValidationList { get; set; }
        public IEnumerable<RewardValidationInfoSdo> RewardValidationList { get; set; }

        #region Update


        public DateTime PostUpdateDate { get; set; }
        public bool HasCategories { get; set; }
        public Guid? AudienceRuleId { get; set; }
        public Guid? CompetitionId { get; set; }


        public PostQuestionnaireStateSdo QuestionnaireState { get; set; }
        public bool IsAnonymous { get; set; }
        #endregion

        public bool IsQuestionnaireNoResult { get; set; }

        #region By Poll ?

        /// <summary>
        /// Nullable, so a questionnaire can carry no result date at all.
        /// </summary>
        public DateTime? ResultDate { get; set; }

        public int NbPoints { get; set; }
        public Guid RewardId { get; set; }
        /// <summary>
        /// Nullable, unlike RewardId, so a poll result can be left without a badge.
        /// </summary>
        public Guid? BadgeId { get; set; }
        public int BonuslyPoints { get; set; }
        public int PanopliPoints { get; set; }

        #endregion By Poll ?

    }
}
