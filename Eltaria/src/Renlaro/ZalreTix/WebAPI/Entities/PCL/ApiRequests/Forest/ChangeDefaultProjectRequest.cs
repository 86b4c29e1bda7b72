/*
 * Request body carrying the id of the project to make default.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Forest
{
    public class ChangeDefaultProjectRequest
    {
        public Guid ProjectId { get; set; }
    }
}
