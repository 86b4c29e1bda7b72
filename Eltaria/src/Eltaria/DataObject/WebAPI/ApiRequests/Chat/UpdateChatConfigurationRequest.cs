/*
 * Switches private chat on or off.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class UpdateChatConfigurationRequest
	{ 
		public bool IsPrivateChatEnabled { get; set; }
	}
}
