/*
 * Page and page size for listing participants, defaulting to 1 and 50.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class GetParticipantsListRequest
	{
		public int Page { get; set; } = 1;

		public int Count { get; set; } = 50;
	}
}
