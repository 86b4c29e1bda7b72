/*
 * Base payload for preparing a newsletter delivery, extended by BatchPreparationInfosSdo;
 * IsPreview and IsReplay are separate flags.
 */
using System;

namespace Eltaria.DataObject.Communication
{
    public class PreparationInfosSdo
    {
        public Guid CopId { get; set; }
        public Guid NewsletterId { get; set; }
        public Guid UpcomingDeliveryId { get; set; }
        public DateTime UpcomingSendDate { get; set; }
        public bool IsPreview { get; set; }
        public bool IsReplay { get; set; }
    }
}
