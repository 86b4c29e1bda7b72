/*
 * Channel filter criteria, social network names and category ids; either is null unless set.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Channel
{
    public class ChannelFiltersSdo
    {
        public IEnumerable<SocialNetworkNameSdo> SocialNetworks { get; set; }
        public IEnumerable<Guid> Categories { get; set; }
    }
}
