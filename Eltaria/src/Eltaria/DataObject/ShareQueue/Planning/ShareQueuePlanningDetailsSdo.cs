/*
 * Planning extended with display details: an account name and nullable SoaId and SomId.
 */
using System;

namespace Eltaria.DataObject.ShareQueue.Planning
{
    public class ShareQueuePlanningDetailsSdo: ShareQueuePlanningSdo
    {
        public ShareQueuePlanningDetailsSdo()
            : base()
        {

        }
        /// <summary>
        /// The Network enum name as text, e.g. linkedin.
        /// </summary>
        public string NetworkName => $"{Network}";
        public string AccountName { get; set; }
        public Guid? SoaId { get; set; }
        public Guid? SomId { get; set; }
    }
}
