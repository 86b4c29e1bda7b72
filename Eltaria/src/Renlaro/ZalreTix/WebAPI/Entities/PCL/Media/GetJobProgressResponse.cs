/*
 * Response giving a job's progress as a double, plus task counts that stay null when not set.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class GetJobProgressResponse : ControllerResponsePcl
    {
        public double Progress { get; set; }

        public int? TotalTasks { get; set; }

        public int? FinishedTasks { get; set; }
    }
}
