/*
 * Carries the pin weight used to reorder a chat.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class ChatReorderRequest
	{ 
		public int PinWeight { get; set; }
	}
}
