/*
 * Tests a reward type for the Begin, Intermediate or End level, the same levels
 * PostQuizzUserScoreSdo.RewardType derives from a score.
 */
namespace Eltaria.DataObject.Post.Quizz
{
    public static class PostQuizzRewardTypeSdoExtensions
    {
        public static bool IsIntermediateLevel(this PostQuizzRewardTypeSdo pqr)
        {
            return pqr == PostQuizzRewardTypeSdo.Intermediate;
        }

        public static bool IsEndLevel(this PostQuizzRewardTypeSdo pqr)
        {
            return pqr == PostQuizzRewardTypeSdo.End;
        }

        public static bool IsBeginLevel(this PostQuizzRewardTypeSdo pqr)
        {
            return pqr == PostQuizzRewardTypeSdo.Begin;
        }
    }
}
