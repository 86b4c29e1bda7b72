/*
 * Front response listing running and ended projects, with paging info for the ended ones; its
 * response type is fixed to ListProjects, and GetProjectById searches both lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.SupportMyCause.Front.Responses
{
    public class SmcFrontListPageResponseSdo : SmcFrontResponseSdo
    {
        public IList<SmcProjectSdo> RunningProjects { get; set; } = new List<SmcProjectSdo>();
        public IList<SmcProjectSdo> EndedProjects { get; set; } = new List<SmcProjectSdo>();
        /// <summary>
        /// Starts as PagingItemSdo(1, 10, 0, 0), whose first two values match the request's
        /// ended-list page and count defaults.
        /// </summary>
        public PagingItemSdo EndedProjectsPagingInfos { get; set; } = new PagingItemSdo(1, 10, 0, 0);

        public SmcFrontListPageResponseSdo()
            : base()
        {
            
        }

        public SmcFrontListPageResponseSdo(bool success) : base(success)
        {
        }

        public SmcFrontListPageResponseSdo(bool success, string message) : base(success, message)
        {
        }

        public override SmcFrontResponseTypeSdo SmcFrontResponseType => 
            SmcFrontResponseTypeSdo.ListProjects;

        /// <summary>
        /// Running projects are searched first, so an id present in both lists returns the running
        /// entry; the result is null when neither list holds it.
        /// </summary>
        public SmcProjectSdo GetProjectById(Guid smcId)
        {
            return RunningProjects.FirstOrDefault(proj => proj.SmcId == smcId)
                   ?? EndedProjects.FirstOrDefault(proj => proj.SmcId == smcId);
        }
    }
}
