/*
 * Wraps a list of full ChannelSdo items in a controller response, also offering a parameterless
 * constructor.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Channel;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Channel
{
    public class ChannelGetAllResponsePcl : ControllerResponsePcl
    {
        public ChannelGetAllResponsePcl()
        { }

        public ChannelGetAllResponsePcl(bool s, string m) : base(s, m)
        { }

        public ChannelGetAllResponsePcl(bool s) : base(s)
        { }

        /// <summary>
        /// Success is set without inspecting the list, so an empty list still reports success.
        /// </summary>
        public ChannelGetAllResponsePcl(IList<ChannelSdo> channels)
        {
            Success = true;
            Channels = channels;
        }

        public IList<ChannelSdo> Channels { get; set; }
    }
}
