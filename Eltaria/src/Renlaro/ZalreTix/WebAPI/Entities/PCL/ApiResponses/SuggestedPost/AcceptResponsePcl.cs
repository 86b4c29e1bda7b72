/*
 * Returns a pot id after a suggested post is accepted.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SuggestedPost
{
    public class AcceptResponsePcl : ControllerResponsePcl
    {
        public Guid PotId { get; set; }
    }
}
