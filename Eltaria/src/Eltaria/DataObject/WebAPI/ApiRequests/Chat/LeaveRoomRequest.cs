/*
 * Lists the users to remove from a room, or null.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class LeaveRoomRequest
	{ 
		public IEnumerable<Guid>? UserIds { get; set; }
	}
}
