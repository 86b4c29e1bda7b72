/*
 * Carries a list of ChannelLightSdo items in a controller response; the list constructor marks
 * success itself, while the other two forward their arguments to the base type.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Channel;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Channel
{
    public class ChannelGetAllLightResponsePcl : ControllerResponsePcl
    {
        public ChannelGetAllLightResponsePcl(bool s, string m) : base(s, m)
        { }

        public ChannelGetAllLightResponsePcl(bool s) : base(s)
        { }

        public ChannelGetAllLightResponsePcl(IList<ChannelLightSdo> channels)
        {
            Success = true;
            Channels = channels;
        }

        public IList<ChannelLightSdo> Channels { get; set; }
    }
}
