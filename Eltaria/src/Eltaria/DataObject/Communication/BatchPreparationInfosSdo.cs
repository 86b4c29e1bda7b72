/*
 * Adds batch details to the preparation payload, such as the batch position, total batch count,
 * targeted user total and the batch blob name.
 */
using System;

namespace Eltaria.DataObject.Communication
{
    public class BatchPreparationInfosSdo : PreparationInfosSdo
    {
        /// <summary>
        /// Starts at -1, not 0, so a value of 0 means batch zero was assigned.
        /// </summary>
        public int BatchNumber { get; set; } = -1;

        public DateTime? IncomingSendDate { get; set; }

        public bool IsPeriodic { get; set; }

        public int TotalBatchCount { get; set; }

        public int TotalTargetedUsers { get; set; }

        public string BatchBlobName { get; set; }
    }
}
