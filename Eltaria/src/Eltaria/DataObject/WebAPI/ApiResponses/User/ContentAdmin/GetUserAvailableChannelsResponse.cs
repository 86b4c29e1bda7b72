/*
 * Response carrying a content admin channel list. Its constructor stores the given list reference
 * as is, without copying it, and passes true to the base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.User.Profile;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User.ContentAdmin
{
    public class GetUserAvailableChannelsResponse : ControllerResponsePcl
    {
        public GetUserAvailableChannelsResponse(IList<UserContentAdminChannelSdo> channels) : base(true)
        {
            Channels = channels;
        }

        public IList<UserContentAdminChannelSdo> Channels { get; set; }
    }
}
