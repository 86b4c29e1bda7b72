/*
 * Plain data holder for a raw-data export that is ready: export id, permalink flag, user and
 * company, metric name, and a Month and Year.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public sealed class ExportRawDataReadyPayloadSdo
    {
        public Guid ExportId { get; set; }
        public bool ByNetworkPermalink { get; set; }
        public Guid UserId { get; set; }
        public Guid CompanyId { get; set; }
        public string Metric { get; set; }
        /// <summary>
        /// Month and Year are bare ints; this class applies no range check to them.
        /// </summary>
        public int Month { get; set; }
        public int Year { get; set; }
    }
}
