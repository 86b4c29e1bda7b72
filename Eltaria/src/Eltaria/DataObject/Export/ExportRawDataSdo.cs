/*
 * Records a raw-data export job: its scope by company and optional user or network permalink, its
 * month and metric, and its state, request and finish times and output path.
 */
using System;

namespace Eltaria.DataObject.Export
{
    public class ExportRawDataSdo
    {
        public Guid Id { get; set; }

        public string NetworkPermalink { get; set; }
        public bool ByNetworkPermalink { get; set; }
        public Guid CompanyId { get; set; }
        public Guid? UserId { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        public ExportMetric Metric { get; set; }
        public ExportState State { get; set; }
        public DateTime RequestedDate { get; set; }
        public DateTime FinishedDate { get; set; }
        public string Path { get; set; }
    }
}
