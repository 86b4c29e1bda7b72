/*
 * Names the post for a read receipt, with an optional channel id.
 */
using System;

namespace Eltaria.DataObject.WebAPI.SocialActions
{
    public class ReadReceiptAction
    {
        public Guid PostId { get; set; }

        public Guid? ChannelId { get; set; }
    }
}
