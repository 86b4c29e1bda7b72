/*
 * Request body carrying the single id of the tree being claimed.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Forest
{
    public class ClaimTreeRequest
    {
        public Guid TreeId { get; set; }
    }
}
