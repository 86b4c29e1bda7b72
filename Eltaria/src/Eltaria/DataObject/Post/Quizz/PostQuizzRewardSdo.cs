/*
 * Full quiz reward with lower and upper values, points, a success flag and edit state. It also
 * holds localized content, a selected badge among the available ones, and two more point amounts.
 */
using System;
using System.Collections.Generic;

using Eltaria.DataObject.Badge;

namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzRewardSdo
    {
        public Guid Id { get; set; }
        public PostQuizzRewardTypeSdo RewardType { get; set; }
        public int InferiorValue { get; set; }
        public int SuperiorValue { get; set; }
        public int NbPoints { get; set; }
        public bool Success { get; set; }
        public bool IsRemoved { get; set; }
        public bool IsAdd { get; set; }
        public string Text { get; set; }
        public IEnumerable<PostQuizzTextSdo> ContentList { get; set; }
        /// <summary>
        /// Id of the chosen badge, or null when none is selected.
        /// </summary>
        public Guid? SelectedBadge { get; set; }
        public IEnumerable<BadgeSdoWithCriteria> AvailableBadgeList { get; set; }
        public string Culture { get; set; }
        public bool IsNotEditable { get; set; }
        public bool IsBadgeEnabled { get; set; }
        public int BonuslyPoints { get; set; }
        public int PanopliPoints { get; set; }
    }
}
