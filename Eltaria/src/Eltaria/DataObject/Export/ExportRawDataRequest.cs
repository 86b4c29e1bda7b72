/*
 * Requests a raw-data export of one metric for one month; the Range attributes limit Month to 1–12
 * and Year to 2015–2099 when validated.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Export
{
    public class ExportRawDataRequest
    {
        public ExportMetric Metric { get; set; }
        [Range(1,12)]
        public int Month { get; set; }

        [Range(2015, 2099)]
        public int Year { get; set; }

        public bool ByNetworkPermalink { get; set; }

        public Guid CompanyId { get; set; }

        public Guid UserId { get; set; }
    }
}
