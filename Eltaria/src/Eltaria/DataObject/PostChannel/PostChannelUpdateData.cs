/*
 * Groups post ids to delete with a per-post pair of Guid lists for channel updates.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.PostChannel
{
    public class PostChannelUpdateData
    {
        public List<Guid> DeletedPostIds { get; set; }
        public Dictionary<Guid, Tuple<List<Guid>, List<Guid>>> UpdatePostChannels { get; set; }
    }
}
