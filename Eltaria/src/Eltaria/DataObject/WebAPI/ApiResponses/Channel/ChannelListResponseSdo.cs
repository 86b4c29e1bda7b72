/*
 * Holds a list of channels and a count, alongside the response fields it inherits from
 * ControllerResponsePcl.
 */
using Eltaria.DataObject.Channel;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Channel
{
    /// <summary>
    /// The channels of the company.
    /// </summary>
    public class ChannelListResponseSdo : ControllerResponsePcl
    {
        public IList<ChannelSdo> Channels { get; set; }
        /// <summary>
        /// Set independently of Channels, so nothing here makes it equal Channels.Count.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
