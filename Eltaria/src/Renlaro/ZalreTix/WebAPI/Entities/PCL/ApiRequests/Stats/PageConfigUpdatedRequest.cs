/*
 * Carries a page's configuration as a string, together with the page's key and the identifiers of
 * the configurations it concerns.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System;
    using System.Collections.Generic;

    public class PageConfigUpdatedRequest
    {
        public string PageConfig { get; set; }
        public string PageKey { get; set; }
        public List<Guid> Configs { get; set; }
    }
}
