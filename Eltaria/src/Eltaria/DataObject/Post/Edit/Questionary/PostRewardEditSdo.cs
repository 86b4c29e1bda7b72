/*
 * Settable data for one reward entry: a result type, two integer values, points with display
 * flags, a success flag, content entries and an optional badge Guid.
 */
using Eltaria.DataObject.Post.Quizz;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit.Questionary
{
    public class PostRewardEditSdo
    {
        public System.Guid Id { get; set; } = System.Guid.NewGuid();

        public PostQuizzRewardTypeSdo ResultType { get; set; }

        public int InferiorValue { get; set; }
        public int SuperiorValue { get; set; }

        public int NbPoints { get; set; }

        public bool DisplayBonusly { get; set; }

        public int BonuslyPoints { get; set; }

        public bool DisplayPanopli { get; set; }

        public int PanopliPoints { get; set; }

        public bool Success { get; set; }

        public IEnumerable<PostRewardContentSdo> ContentList { get; set; }

        /// <summary>
        /// Nullable, so a reward may carry no badge Guid.
        /// </summary>
        public System.Guid? SelectedBadge { get; set; }
    }
}
