/*
 * Input for creating a chat room. RoomName may be null, while RoomPictureMediaId is not nullable
 * and is Guid.Empty when omitted.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Chat;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class CreateRoomRequest
	{
		public Guid AcknowledgmentId { get; set; }
		public string? RoomName { get; set; }
		public IEnumerable<Guid> InvitedUserIds { get; set; }
		public Guid RoomPictureMediaId { get; set; }
		public RoomEncryptionTypeSdo RoomEncryptionType { get; set; }
	}
}
