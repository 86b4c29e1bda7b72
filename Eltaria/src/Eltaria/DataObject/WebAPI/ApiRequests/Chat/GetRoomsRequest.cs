/*
 * Adds a room filter and a formatter to the inherited page number, page size and
 * AdjustedPageIndex.
 */
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.WebAPI.ApiRequests.BaseApiRequest;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class GetRoomsRequest : PagingRequest
	{
		public RoomFilterSdo Filter { get; set; }
		public GetRoomsFormatterSdo Formatter { get; set; }
	}
}
