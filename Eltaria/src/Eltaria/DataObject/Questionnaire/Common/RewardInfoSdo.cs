/*
 * Mutable property bag with no logic that holds a value range, several point counts and a badge
 * link; each instance starts with a fresh random Guid Id.
 */
namespace Eltaria.DataObject.Questionnaire.Common
{
    public class RewardInfoSdo
    {
        public System.Guid Id { get; set; } = System.Guid.NewGuid();
        public int Index { get; set; }
        public Post.Quizz.PostQuizzRewardTypeSdo ResultType { get; set; }
        /// <summary>
        /// Nothing here checks that InferiorValue stays at or below SuperiorValue.
        /// </summary>
        public int InferiorValue { get; set; }
        public int SuperiorValue { get; set; }
        public int NbPoints { get; set; }
        public int BonuslyPoints { get; set; }
        public int PanopliPoints { get; set; }
        public bool Success { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Set separately from SelectedBadge; nothing in this class keeps the id and the object in
        /// step.
        /// </summary>
        public System.Guid? SelectedBadgeId { get; set; }
        public BadgeInfoSdo SelectedBadge { get; set; }
    }
}
