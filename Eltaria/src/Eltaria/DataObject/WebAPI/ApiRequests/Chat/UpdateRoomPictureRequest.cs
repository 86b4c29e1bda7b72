/*
 * Sets or clears the room picture; null means no media.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class UpdateRoomPictureRequest
	{
		public Guid? RoomPictureMediaId { get; set; }
	}
}
