/*
 * Carries optional invited users and an acknowledgement id for joining a room.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class JoinRoomRequest
	{ 
		public IEnumerable<Guid>? InvitedUserIds { get; set; }
		public Guid AcknowledgementId { get; set; }
	}
}
