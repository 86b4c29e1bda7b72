/*
 * Pairs a channel id with its name, as a content-editor channel entry.
 */
using System;

namespace Eltaria.DataObject.User.Profile
{
    public class UserContentEditorChannelSdo
    {
        public Guid ChannelId { get; set; }
        public string ChannelName { get; set; }
    }
}
