/*
 * Describes one batch of a challenge email delivery: its index, file path and user count,
 * alongside totals for the whole delivery and the owning identifiers.
 */
using System;

namespace Eltaria.DataObject.Communication.Delivery
{
    public class BatchInfosChallengeEmailSdo
    {
        public int BatchIndex { get; set; }

        public string BatchFilePath { get; set; }

        public int BatchTargetedUsersCount { get; set; }

        public int TotalBatchCount { get; set; }

        public int TotalTargetedUsers { get; set; }

        public Guid CopId { get; set; }

        public Guid ChallengeId { get; set; }

        public Guid DeliveryId { get; set; }
    }
}
