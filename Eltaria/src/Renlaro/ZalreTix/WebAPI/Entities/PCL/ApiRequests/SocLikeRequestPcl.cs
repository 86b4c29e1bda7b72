/*
 * Like request keyed by PotId; ChannelId, PscId and IsFromTile carry the Obsolete attribute, and
 * the two nullable Guids stay null when omitted.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests
{

    public class SocLikeRequestPcl
    {
        public SocLikeRequestPcl()
        { }

        public Guid PotId { get; set; }

        [Obsolete("Plus du tout utilisé")]
        public Guid? ChannelId { get; set; }

        [Obsolete("Plus du tout utilisé")]
        public Guid? PscId { get; set; }

        [Obsolete("Plus du tout utilisé")]
        public bool IsFromTile { get; set; }
    }
}
