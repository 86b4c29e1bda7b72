/*
 * One shared post entry with share date, ids and creator name; only CreatorName carries the Filter
 * attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.Filters;
using Eltaria.DataObject.TracabilityIndicators;

namespace Eltaria.DataObject.CompanyPage
{
    public class CompanyPagesPostsSharedSdo
    {
        public DateTime ShareDate { get; set; }
        public Guid PotId { get; set; }

        [Filter]
        public String CreatorName { get; set; }

        public Guid PscId { get; set; }
        public Guid UsrId { get; set; }
    }
}
