/*
 * Lists audience ids and per-channel audience details for a post, with whether it has a default
 * culture and which cultures are available.
 */
using Eltaria.DataObject.Channel;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post
{
    public class PostAudienceInfoSdo
    {
        public Guid PostId { get; set; }
        public List<Guid> PostAudienceIds { get; set; }

        public List<ChannelAudienceInfoSdo> ChannelInfos { get; set; }

        public bool HaveDefaultCulture { get; set; }

        public List<string> AvailableCulture { get; set; }
    }
}
