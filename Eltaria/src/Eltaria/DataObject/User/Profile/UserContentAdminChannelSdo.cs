/*
 * Pairs a channel id with its name, as a content-admin channel entry.
 */
using System;

namespace Eltaria.DataObject.User.Profile
{
    public class UserContentAdminChannelSdo
    {
        public Guid ChannelId { get; set; }
        public string ChannelName { get; set; }
    }
}
