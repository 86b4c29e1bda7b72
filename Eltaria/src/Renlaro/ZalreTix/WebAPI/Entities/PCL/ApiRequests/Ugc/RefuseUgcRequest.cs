/*
 * Refusal input for a post: PostId is marked Required, while Reason is optional free text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Ugc
{
    public class RefuseUgcRequest
    {
        [Required]
        public Guid PostId { get; set; }
        public string Reason { get; set; }
    }
}
