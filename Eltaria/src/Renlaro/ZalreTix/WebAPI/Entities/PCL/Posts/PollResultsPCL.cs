/*
 * Pairs the global question statistics of a poll with a count of users.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Poll;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    public class PollResultsPCL
    {
        public PollGlobalQuestionStatsSdo Results { get; set; }
        public int NbUsers { get; set; }
    }
}
