/*
 * Vote request body carrying only an optional channel id.
 */
using System;

namespace Eltaria.DataObject.SupportMyCause.Front.Requests
{
    public class SmcVoteRequestSdo
    {
        public Guid? ChannelId { get; set; }

    }
}
