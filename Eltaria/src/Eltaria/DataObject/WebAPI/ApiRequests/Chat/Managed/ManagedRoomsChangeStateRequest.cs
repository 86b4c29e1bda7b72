/*
 * Carries the new state for managed rooms.
 */
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.Chat;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat.Managed
{
	public class ManagedRoomsChangeStateRequest
	{
		public RoomStateSdo State { get; set; }
	}
}
