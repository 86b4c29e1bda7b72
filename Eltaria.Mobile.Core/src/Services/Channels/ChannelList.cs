/*
 * Carries a list of channels together with a flag saying whether it came from cache.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Channel;

namespace Eltaria.Mobile.Core.Services.Channels;

public class ChannelList
{
    public IList<ChannelSdo> Channels { get; set; }

    public bool FromCache { get; set; }
}
