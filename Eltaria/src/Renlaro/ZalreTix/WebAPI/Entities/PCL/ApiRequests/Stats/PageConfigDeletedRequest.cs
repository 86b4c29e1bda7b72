/*
 * Names a page by its key and lists the identifiers of the configurations that a deletion
 * concerns.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System;
    using System.Collections.Generic;

    public class PageConfigDeletedRequest
    {
        public string PageKey { get; set; }
        public List<Guid> Configs { get; set; }
    }
}
