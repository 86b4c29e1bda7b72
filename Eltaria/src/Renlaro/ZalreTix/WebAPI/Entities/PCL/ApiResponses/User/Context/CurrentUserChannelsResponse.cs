/*
 * Returns the channels of the current user as a sequence of channel data objects.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Channel;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class CurrentUserChannelsResponse : ControllerResponsePcl
    {
        public IEnumerable<ChannelSdo> Channels { get; set; }
    }
}
