/*
 * Base shape for chat push payloads. Each subclass passes its ChatMessageObjectType to the
 * constructor, and Newtonsoft serialization of the whole hierarchy goes through
 * ChatMessageConverter. A new instance gets a fresh Id, the current UTC time and Version 20200323
 * unless these are overwritten.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.JsonConverters.Chat;
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    [JsonConverter(typeof(ChatMessageConverter))]
    public class ChatMessageBasePayloadSdo
    {
        #region Constructors

        public ChatMessageBasePayloadSdo(ChatMessageObjectType objectType)
        {
            ObjectType = objectType;
        }

        #endregion

        #region Properties

        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid CompanyId { get; set; }
        public DateTime Date { get; set; } = DateTime.UtcNow;
        public int Version { get; set; } = 20200323;

        public PushGroupKeySdo TargetedGroup { get; set; }
        public Guid TargetedGroupId { get; set; }
        public ChatMessageTypeSdo Type { get; set; }
        public ChatMessageObjectType ObjectType { get; set; }

        #endregion

        #region Virtuals

        /// <summary>
        /// Returns null here. Among the subclasses shown, only the message and system message
        /// payloads override it, so reaction and typing payloads report null even though they carry
        /// a UserId.
        /// </summary>
        public virtual Guid? GetUserId()
        {
            return null;
        }

        #endregion
    }
}
