/*
 * Records a statistics export job for a company over a date range, optionally tied to a group,
 * with its state, request and finish times and output path; FinishedDate and GroupId may be null.
 */
using System;
using Eltaria.DataObject.Export;

namespace Eltaria.DataObject.ExportStatistics
{
    public class ExportStatisticsSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyPermalink { get; set; }
        public Guid UserId { get; set; }
        public ExportState State { get; set; }
        public DateTime RequestedDate { get; set; }
        public DateTime? FinishedDate { get; set; }
        public string Path { get; set; }
        public Guid DemandId { get; set; }
        public Guid? GroupId { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public string Group { get; set; }
    }
}
