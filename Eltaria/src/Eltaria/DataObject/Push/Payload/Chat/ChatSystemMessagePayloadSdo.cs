/*
 * Chat payload of object type System whose content lives in a metadata dictionary, read through
 * the key constants declared here.
 */
using Eltaria.DataObject.Chat;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatSystemMessagePayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public ChatSystemMessagePayloadSdo() : base(ChatMessageObjectType.System)
        {
        }

        #endregion

        #region Properties

        public Dictionary<string, object> Metadata { get; set; }

        #endregion

        #region Public fields

        public const string MessageTypeKey = "MessageType";
        public const string UserIdKey = "UserId";
        public const string UserFirstnameKey = "UserFirstname";
        public const string UserLastnameKey = "UserLastname";

        #endregion

        #region Public methods

        /// <summary>
        /// Returns null when there is no UserId entry. Otherwise the cast unboxes the stored
        /// object, which must be a boxed Guid or null; a value stored in another form, such as a
        /// string, raises InvalidCastException.
        /// </summary>
        public override Guid? GetUserId()
        {
            if (!Metadata.ContainsKey(ChatSystemMessagePayloadSdo.UserIdKey))
                return null;
            
            return (Guid?)Metadata[ChatSystemMessagePayloadSdo.UserIdKey];
        }

        #endregion
    }
}
