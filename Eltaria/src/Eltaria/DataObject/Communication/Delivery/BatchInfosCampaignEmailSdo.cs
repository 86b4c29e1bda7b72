/*
 * Describes one batch of a campaign email send: its identifier, totals across all batches, the
 * owning campaign and upcoming delivery, and whether it is a replay.
 */
using System;

namespace Eltaria.DataObject.Communication.Delivery
{
    public class BatchInfosCampaignEmailSdo
    {
        public Guid BatchId { get; set; }

        public int TotalBatchCount { get; set; }

        public int TotalTargetedUsers { get; set; }

        public Guid CopId { get; set; }

        public Guid CampaignId { get; set; }

        public Guid UpcomingDeliveryId { get; set; }

        public DateTime UpcomingSendDate { get; set; }

        public bool IsReplay { get; set; }
    }
}
