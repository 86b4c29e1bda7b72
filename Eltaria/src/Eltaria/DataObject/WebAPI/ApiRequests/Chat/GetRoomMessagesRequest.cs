/*
 * Pages room messages with a continuation token rather than a page number.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class GetRoomMessagesRequest
	{ 
		public int Count { get; set; }
		public string? ContinuationToken { get; set; }
	}
}
