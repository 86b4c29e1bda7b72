/*
 * Pairs a channel id and a company id with an IsValid flag.
 */
using System;

namespace Eltaria.DataObject.Channel
{
    public class PublicChannelSdo
    {
        public Guid ChannelId { get; set; }
        public bool IsValid { get; set; }
        public Guid CompanyId { get; set; }
    }
}
