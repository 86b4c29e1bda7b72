/*
 * Pairs an id with an optional audience rule id and a restriction flag.
 */
using System;

namespace Eltaria.DataObject.Channel
{
    public class ChannelAudienceInfoSdo
    {
        public Guid Id { get; set; }
        public Guid? AudienceRuleId { get; set; }
        public bool IsRestricted { get; set; }
    }
}
