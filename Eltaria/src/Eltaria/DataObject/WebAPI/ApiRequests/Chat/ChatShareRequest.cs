/*
 * Carries what is needed to share content into a chat: invited users, encryption types for the
 * message and the room, a message and free-form metadata.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Chat;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat
{
	public class ChatShareRequest
	{
		public Guid AcknowledgementId { get; set; }
		public IEnumerable<Guid> InvitedUserIds { get; set; }
		public ChatMessageEncryptionTypeSdo MessageEncryptionType { get; set; }
		public RoomEncryptionTypeSdo RoomEncryptionType { get; set; }
		public string Message { get; set; }
		/// <summary>
		/// Metadata values are typed as object, so their shape depends on the serializer.
		/// </summary>
		public Dictionary<string, object> Metadata { get; set; }
	}
}
