/*
 * Cached reward that holds per-culture content and builds a plain RewardInfoSdo for one reader.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class RewardCachedInfoSdo : RewardInfoSdo
    {
        public List<CachedContentSdo> ContentList { get; set; }

        /// <summary>
        /// Copies every scalar field, then always replaces Text with the resolved content's text.
        /// </summary>
        internal RewardInfoSdo GetSdo(List<string> userContentCultures, string mediaBaseUrl)
        {
            var rewardInfoSdo = new RewardInfoSdo
            {
                Id = Id,
                Index = Index,
                InferiorValue = InferiorValue,
                NbPoints = NbPoints,
                BonuslyPoints = BonuslyPoints,
                PanopliPoints = PanopliPoints,
                ResultType = ResultType,
                SelectedBadgeId = SelectedBadgeId,
                Success = Success,
                SuperiorValue = SuperiorValue,
                Text = Text
            };

            // Called without isNullAllowed, so a reward with no matching culture and no default
            // entry throws NullReferenceException instead of keeping the cached Text.
            var content = QuestionaireSdoMapper.GetContent(ContentList, userContentCultures);
            rewardInfoSdo.Text = content.Text;

            return rewardInfoSdo;
        }
    }
}
