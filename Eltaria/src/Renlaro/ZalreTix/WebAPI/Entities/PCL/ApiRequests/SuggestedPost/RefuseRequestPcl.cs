/*
 * Names the refused item by PotId and gives the reason for the refusal as free text.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SuggestedPost
{
    using System;

    /// <summary>
    /// The refuse request.
    /// </summary>
    public class RefuseRequestPcl
    {
        public Guid PotId { get; set; }
        public string Reason { get; set; }
    }
}
