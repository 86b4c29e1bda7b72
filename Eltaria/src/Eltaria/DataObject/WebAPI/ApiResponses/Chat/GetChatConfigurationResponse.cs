/*
 * Controller response reporting one chat configuration flag: whether private chat is enabled.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    public class GetChatConfigurationResponse : ControllerResponsePcl
    {
        public bool IsPrivateChatEnabled { get; set; }
    }
}
