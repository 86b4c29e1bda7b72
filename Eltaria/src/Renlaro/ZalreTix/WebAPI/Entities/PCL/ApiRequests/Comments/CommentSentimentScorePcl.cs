using System.ComponentModel.DataAnnotations;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Comments
{
    /// <summary>
    /// Request to set a comment's sentiment score.
    /// </summary>
    public class CommentSentimentScorePcl
    {
        /// <summary>
        /// Le nouveau score de sentiment. Entre 0 et 100
        /// </summary>
        [Range(0, 100)]
        public int SentimentScore { get; set; }
    }
}
