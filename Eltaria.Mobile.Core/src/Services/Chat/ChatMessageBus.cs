/*
 * Gives one process-wide hub through which chat pushes reach their listeners. A producer calls the
 * method for the event kind, that method calls OnNext on a dedicated Subject, and each Subject is
 * exposed read-only as an IObservable property. There is one Subject per payload type, so
 * subscribers pick exactly the stream they need. The single instance is created lazily under a
 * lock, and all publishers and subscribers share it through Instance. No Subject is ever completed
 * or faulted, so subscriptions stay open until their subscribers dispose them.
 */
using System;
using System.Reactive.Subjects;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Core.Messenging.Chat;

namespace Eltaria.Mobile.Core.Services.Chat
{
	/// <summary>
	/// Relays chat pushes (messages, reactions, rooms, members, typing) from the SignalR handlers
	/// to the chat screens through Subjects: delivery is synchronous on the caller's thread, and
	/// nothing is replayed to late subscribers.
	/// </summary>
	public class ChatMessageBus
	{
		/// <summary>
		/// Created on the first access to Instance or Initialize and never replaced afterwards.
		/// </summary>
		private static ChatMessageBus _instance;

		/// <summary>
		/// Guards creation so that concurrent first callers still end up with a single bus.
		/// </summary>
		private static readonly object Instancelock = new object();

		/// <summary>
		/// Each Subject pushes a value straight to the observers subscribed at that moment; when
		/// there are no observers, the value is dropped.
		/// </summary>
		private readonly Subject<ChatMessagePayloadSdo> _chatMessageReceivedObservable = new Subject<ChatMessagePayloadSdo>();

		private readonly Subject<ChatMessageConfirmedPayloadSdo> _chatMessageConfirmedObservable = new Subject<ChatMessageConfirmedPayloadSdo>();

		private readonly Subject<ChatMessageDeletedPayloadSdo> _chatMessageDeletedObservable = new Subject<ChatMessageDeletedPayloadSdo>();

		private readonly Subject<ChatMessageListPayloadSdo> _chatMessageListObservable = new Subject<ChatMessageListPayloadSdo>();

		private readonly Subject<ChatMessageReactionCreatedPayloadSdo> _chatMessageReactionCreatedObservable = new Subject<ChatMessageReactionCreatedPayloadSdo>();

		private readonly Subject<ChatMessageReactionDeletedPayloadSdo> _chatMessageReactionDeletedObservable = new Subject<ChatMessageReactionDeletedPayloadSdo>();

		private readonly Subject<ChatRoomCreatedPayloadSdo> _chatRoomCreatedObservable = new Subject<ChatRoomCreatedPayloadSdo>();

		private readonly Subject<ChatRoomNameChangedPayloadSdo> _chatRoomNameChangedObservable = new Subject<ChatRoomNameChangedPayloadSdo>();

		private readonly Subject<ChatRoomPictureChangedPayloadSdo> _chatRoomPictureChangedObservable = new Subject<ChatRoomPictureChangedPayloadSdo>();

		private readonly Subject<ChatRoomUsersPayloadSdo> _chatRoomUsersObservable = new Subject<ChatRoomUsersPayloadSdo>();

		private readonly Subject<ChatSystemMessagePayloadSdo> _chatSystemMessageObservable = new Subject<ChatSystemMessagePayloadSdo>();

		private readonly Subject<ChatRoomConnectedUserPayloadSdo> _chatUserJoinedObservable = new Subject<ChatRoomConnectedUserPayloadSdo>();

		private readonly Subject<ChatRoomDisconnectedUserPayloadSdo> _chatUserLeftObservable = new Subject<ChatRoomDisconnectedUserPayloadSdo>();

		private readonly Subject<IsTypingChatMessagePayloadSdo> _isTypingObservable = new Subject<IsTypingChatMessagePayloadSdo>();

		private readonly Subject<HasStoppedTypingChatMessagePayloadSdo> _hasStoppedTypingObservable = new Subject<HasStoppedTypingChatMessagePayloadSdo>();

		/// <summary>
		/// Unlike the other streams, this one carries a UserLeftRoomMessage from the app's
		/// Messenging.Chat namespace rather than a push payload type.
		/// </summary>
		private readonly Subject<UserLeftRoomMessage> _userLeftRoomObservable = new Subject<UserLeftRoomMessage>();

		public static ChatMessageBus Instance
		{
			get
			{
				// Goes through Initialize so that Instance never returns null.
				Initialize();
				return _instance;
			}
		}

		public static void Initialize()
		{
			// The first check skips the lock once the bus exists. The second check, inside the
			// lock, stops a thread that waited on the lock from building a second bus.
			if (_instance == null)
			{
				lock (Instancelock)
				{
					if (_instance == null)
					{
						_instance = new ChatMessageBus();
					}
				}
			}
		}

		/// <summary>
		/// Exposed as IObservable so subscribers can listen through this type but cannot push
		/// values or complete the streams.
		/// </summary>
		public IObservable<ChatMessagePayloadSdo> ChatMessageReceivedObservable { get { return _chatMessageReceivedObservable; } }
		public IObservable<ChatMessageConfirmedPayloadSdo> ChatMessageConfirmedObservable { get { return _chatMessageConfirmedObservable; } }
		public IObservable<ChatMessageDeletedPayloadSdo> ChatMessageDeletedObservable { get { return _chatMessageDeletedObservable; } }
		public IObservable<ChatMessageListPayloadSdo> ChatMessageListObservable { get { return _chatMessageListObservable; } }
		public IObservable<ChatMessageReactionCreatedPayloadSdo> ChatMessageReactionCreatedObservable { get { return _chatMessageReactionCreatedObservable; } }
		public IObservable<ChatMessageReactionDeletedPayloadSdo> ChatMessageReactionDeletedObservable { get { return _chatMessageReactionDeletedObservable; } }
		public IObservable<ChatRoomCreatedPayloadSdo> ChatRoomCreatedObservable { get { return _chatRoomCreatedObservable; } }
		public IObservable<ChatRoomNameChangedPayloadSdo> ChatRoomNameChangedObservable { get { return _chatRoomNameChangedObservable; } }
		public IObservable<ChatRoomPictureChangedPayloadSdo> ChatRoomPictureChangedObservable { get { return _chatRoomPictureChangedObservable; } }
		public IObservable<ChatRoomUsersPayloadSdo> ChatRoomUsersObservable { get { return _chatRoomUsersObservable; } }
		public IObservable<ChatSystemMessagePayloadSdo> ChatSystemMessageObservable { get { return _chatSystemMessageObservable; } }
		public IObservable<ChatRoomConnectedUserPayloadSdo> ChatUserJoinedObservable { get { return _chatUserJoinedObservable; } }
		public IObservable<ChatRoomDisconnectedUserPayloadSdo> ChatUserLeftObservable { get { return _chatUserLeftObservable; } }
		public IObservable<IsTypingChatMessagePayloadSdo> IsTypingObservable { get { return _isTypingObservable; } }
		public IObservable<HasStoppedTypingChatMessagePayloadSdo> HasStoppedTypingObservable { get { return _hasStoppedTypingObservable; } }
		public IObservable<UserLeftRoomMessage> UserLeftRoomObservable { get { return _userLeftRoomObservable; } }

		/// <summary>
		/// OnNext runs every current observer's handler on the calling thread before returning, so
		/// a slow or throwing handler delays or fails the caller. A null message is passed on as it
		/// is.
		/// </summary>
		public void ChatMessageReceived(ChatMessagePayloadSdo message)
		{
			_chatMessageReceivedObservable.OnNext(message);
		}

		public void ChatMessageConfirmed(ChatMessageConfirmedPayloadSdo message)
		{
			_chatMessageConfirmedObservable.OnNext(message);
		}

		public void ChatMessageDeleted(ChatMessageDeletedPayloadSdo message)
		{
			_chatMessageDeletedObservable.OnNext(message);
		}

		/// <summary>
		/// Carries a whole list of messages in one payload, on a stream separate from single
		/// received messages.
		/// </summary>
		public void ChatMessageListReceived(ChatMessageListPayloadSdo message)
		{
			_chatMessageListObservable.OnNext(message);
		}

		public void ChatMessageReactionCreated(ChatMessageReactionCreatedPayloadSdo message)
		{
			_chatMessageReactionCreatedObservable.OnNext(message);
		}

		public void ChatMessageReactionDeleted(ChatMessageReactionDeletedPayloadSdo message)
		{
			_chatMessageReactionDeletedObservable.OnNext(message);
		}

		public void ChatRoomCreatedMessageReceived(ChatRoomCreatedPayloadSdo message)
		{
			_chatRoomCreatedObservable.OnNext(message);
		}

		public void ChatRoomNameChangedMessageReceived(ChatRoomNameChangedPayloadSdo message)
		{
			_chatRoomNameChangedObservable.OnNext(message);
		}

		public void ChatRoomPictureChangedMessageReceived(ChatRoomPictureChangedPayloadSdo message)
		{
			_chatRoomPictureChangedObservable.OnNext(message);
		}

		/// <summary>
		/// Room membership arrives here as a full user list, while single arrivals and departures
		/// use ChatUserJoinedReceived and ChatUserLeftReceived.
		/// </summary>
		public void ChatUsersReceived(ChatRoomUsersPayloadSdo message)
		{
			_chatRoomUsersObservable.OnNext(message);
		}

		public void ChatSystemMessageReceived(ChatSystemMessagePayloadSdo message)
		{
			_chatSystemMessageObservable.OnNext(message);
		}

		public void ChatUserJoinedReceived(ChatRoomConnectedUserPayloadSdo message)
		{
			_chatUserJoinedObservable.OnNext(message);
		}

		public void ChatUserLeftReceived(ChatRoomDisconnectedUserPayloadSdo message)
		{
			_chatUserLeftObservable.OnNext(message);
		}

		/// <summary>
		/// Typing start and typing stop go on two separate streams, so a listener that tracks who
		/// is typing has to subscribe to both.
		/// </summary>
		public void IsTypingReceived(IsTypingChatMessagePayloadSdo message)
		{
			_isTypingObservable.OnNext(message);
		}

		public void HasStoppedTypingReceived(HasStoppedTypingChatMessagePayloadSdo message)
		{
			_hasStoppedTypingObservable.OnNext(message);
		}

		/// <summary>
		/// Feeds UserLeftRoomObservable, which is distinct from ChatUserLeftObservable, the stream
		/// that carries the push payload for a disconnected user.
		/// </summary>
		public void UserLeftRoomMessageReceived(UserLeftRoomMessage message)
		{
			_userLeftRoomObservable.OnNext(message);
		}
	}
}
