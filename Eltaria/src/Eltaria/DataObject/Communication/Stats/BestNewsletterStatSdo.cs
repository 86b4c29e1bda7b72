/*
 * One best-newsletter result: the winning value, its title, send date and send count, plus NlId
 * and DeliveryId.
 */
using System;

namespace Eltaria.DataObject.Communication.Stats
{
    public class BestNewsletterStatSdo
    {
        public int BestValue { get; set; }
        public string Title { get; set; }
        public DateTime SendDate { get; set; }
        public int NbSend { get; set; }
        public Guid NlId { get; set; }
        public Guid DeliveryId { get; set; }
    }
}
