/*
 * Carries the Guid of the company whose context is requested.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests
{
    public class UserContextRequest
    {
        public Guid RequestedCompanyId { get; set; }

    }
}
