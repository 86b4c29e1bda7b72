namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts.Picking
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Request object for exporting a post to a different group.
    /// </summary>
    public class ExportToCompagniesRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the list of target companies.
        /// </summary>
        public List<Guid> CompanyList { get; set; }
    }
}
