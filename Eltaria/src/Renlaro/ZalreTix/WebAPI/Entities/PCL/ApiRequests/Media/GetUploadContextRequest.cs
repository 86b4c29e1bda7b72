/*
 * Request body carrying only the group id for an upload context.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    public class GetUploadContextRequest
    {
        public Guid GroupId { get; set; }
    }
}
