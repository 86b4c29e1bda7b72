/*
 * Records ChaId, CopId and CrossOrgChannelId together with a start date.
 */
using System;

namespace Eltaria.DataObject.Channel
{
    public class CrossOrgChannelSdo
    {
        public Guid ChaId { get; set; }
        public Guid CopId { get; set; }
        public Guid CrossOrgChannelId { get; set; }
        public DateTime CrossOrgChannelStartDate { get; set; }
    }
}
