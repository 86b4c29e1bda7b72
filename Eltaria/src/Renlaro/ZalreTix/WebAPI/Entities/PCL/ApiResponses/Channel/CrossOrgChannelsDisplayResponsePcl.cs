/*
 * Lists cross-organization channels in a controller response. The constructors build an empty
 * response, set only the success flag, or store the given channels and mark success.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Channel;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Channel
{
    public class CrossOrgChannelsDisplayResponsePcl : ControllerResponsePcl
    {
        public CrossOrgChannelsDisplayResponsePcl()
        {
        }

        public CrossOrgChannelsDisplayResponsePcl(bool isOk)
        {
            Success = isOk;
        }

        public CrossOrgChannelsDisplayResponsePcl(List<ChannelCrossOrgSdo> channels)
        {
            Channels = channels;
            Success = true;
        }

        public List<ChannelCrossOrgSdo> Channels { get; set; }
    }
}
