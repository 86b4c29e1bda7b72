/*
 * Returns quiz result statistics for a post reward inside the shared controller response.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Post.Quizz;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post
{
    public class RewardStatsResponsePcl : ControllerResponsePcl
    {
        public RewardStatsResponsePcl() { }

        public List<PostQuizzStatsSdo> ResultStats { get; set; }
    }
}
