/*
 * Wraps a single channel content admin in the shared controller response envelope.
 */
using Eltaria.DataObject.Channel.User;
using Eltaria.DataObject.Language;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Channel
{
    public class ContentAdminResponse : ControllerResponsePcl
    {
        public ChannelContentAdminSdo ContentAdmin { get; set; }
    }
}
