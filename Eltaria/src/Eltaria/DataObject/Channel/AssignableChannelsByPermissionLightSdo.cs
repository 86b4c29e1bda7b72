/*
 * Holds plain Guid ids of channels grouped by permission kind. Each list starts empty, so a fresh
 * instance can be filled without null checks.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Channel
{
    public class AssignableChannelsByPermissionLightSdo
    {
        public List<Guid> AllChannels { get; set; } = new List<Guid>();
        /// <summary>
        /// IncompatibleChannels has no counterpart in AssignableChannelsByPermissionSdo, which
        /// otherwise mirrors these groups with full channel records.
        /// </summary>
        public List<Guid> IncompatibleChannels { get; set; } = new List<Guid>();
        public List<Guid> FullAdminChannels { get; set; } = new List<Guid>();
        public List<Guid> ModoChannels { get; set; } = new List<Guid>();
        public List<Guid> ContentAdminChannels { get; set; } = new List<Guid>();
        public List<Guid> ContentEditorChannels { get; set; } = new List<Guid>();
    }
}
