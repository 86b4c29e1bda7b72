/*
 * Statistics for a quiz question and reward: count of good answers against the total.
 */
namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzStatsSdo
    {
        public PostQuizzQuestionSdo Question { get; set; }
        public PostQuizzRewardSdo Reward { get; set; }
        public int TotalGood { get; set; }
        public int Total { get; set; }
    }
}
