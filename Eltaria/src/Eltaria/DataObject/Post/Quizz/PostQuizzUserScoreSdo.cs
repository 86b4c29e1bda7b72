/*
 * A user's quiz result, reduced to a reward level by RewardType.
 */
using System;

namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzUserScoreSdo
    {
        public Guid UserId { get; set; }
        public bool Success { get; set; }
        public int NbGoodAnswer { get; set; }

        public PostQuizzRewardTypeSdo RewardType()
        {
            // Success takes priority over the count. A successful user is End; otherwise any
            // non-zero count of good answers gives Intermediate, and zero gives Begin.
            if (Success)
                return PostQuizzRewardTypeSdo.End;
            if (NbGoodAnswer != 0)
                return PostQuizzRewardTypeSdo.Intermediate;

            return PostQuizzRewardTypeSdo.Begin;
        }
    }
}
