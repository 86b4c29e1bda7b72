/*
 * Plain data holder for the rules of one reward: result type, lower and upper bounds, optional
 * badge, and three point amounts.
 */
using System;
using Eltaria.DataObject.Post.Quizz;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class RewardValidationInfoSdo
    {
        public Guid RewardId { get; set; }
        public PostQuizzRewardTypeSdo ResultType { get; set; }
        /// <summary>
        /// InfValue and SupValue are stored as given; nothing here checks that InfValue is not
        /// above SupValue.
        /// </summary>
        public int InfValue { get; set; }
        public int SupValue { get; set; }
        public Guid? BadgeId { get; set; }
        public int NbPoints { get; set; }
        public int BonuslyPoints { get; set; }
        public int PanopliPoints { get; set; }
    }
}
