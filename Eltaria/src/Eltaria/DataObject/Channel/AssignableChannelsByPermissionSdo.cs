/*
 * Groups ChannelByOrgAndGroupSdo records by permission kind: all channels, full admin, Modo,
 * content admin and content editor.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Channel
{
    public class AssignableChannelsByPermissionSdo
    {
        /// <summary>
        /// Each property is typed IEnumerable but starts as an empty List, so an unset instance
        /// enumerates as empty. A setter can swap in any sequence.
        /// </summary>
        public IEnumerable<ChannelByOrgAndGroupSdo> AllChannels { get; set; } = new List<ChannelByOrgAndGroupSdo>();
        public IEnumerable<ChannelByOrgAndGroupSdo> FullAdminChannels { get; set; } = new List<ChannelByOrgAndGroupSdo>();
        public IEnumerable<ChannelByOrgAndGroupSdo> ModoChannels { get; set; } = new List<ChannelByOrgAndGroupSdo>();
        public IEnumerable<ChannelByOrgAndGroupSdo> ContentAdminChannels { get; set; } = new List<ChannelByOrgAndGroupSdo>();
        public IEnumerable<ChannelByOrgAndGroupSdo> ContentEditorChannels { get; set; } = new List<ChannelByOrgAndGroupSdo>();
    }
}
