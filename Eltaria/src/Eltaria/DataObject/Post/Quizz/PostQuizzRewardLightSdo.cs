/*
 * Light view of a quiz reward: its id, type, lower and upper values, and post id.
 */
using System;

namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzRewardLightSdo
    {
        public Guid Id { get; set; }
        public PostQuizzRewardTypeSdo RewardType { get; set; }
        public int InferiorValue { get; set; }
        public int SuperiorValue { get; set; }
        public Guid PostId { get; set; }
    }
}
