/*
 * Chooses the chat push payload class from the JSON "ObjectType" string. Confirmations, deletions,
 * lists, messages, refusals, system messages, reaction changes and typing signals each get their
 * own subtype. Create only builds the instance and reads no other field.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push.Payload.Chat;

namespace Eltaria.DataObject.JsonConverters.Chat
{
    public class ChatMessageConverter : JsonCreationConverter<ChatMessageBasePayloadSdo>
    {
        protected override ChatMessageBasePayloadSdo Create(System.Type objectType,
            JObject jObject)
        {
            var objectTypeString = jObject.Value<string>("ObjectType");
            // Parsing is case-sensitive and its result is ignored, so a missing ObjectType or
            // unknown text leaves the enum's zero value and is switched on like a parsed one.
            System.Enum.TryParse(objectTypeString, out ChatMessageObjectType chatObjectType);

            switch (chatObjectType)
            {
                case ChatMessageObjectType.Confirmed:
                    return new ChatMessageConfirmedPayloadSdo();
                case ChatMessageObjectType.Deleted:
                    return new ChatMessageDeletedPayloadSdo();
                case ChatMessageObjectType.List:
                    return new ChatMessageListPayloadSdo();
                case ChatMessageObjectType.Message:
                    return new ChatMessagePayloadSdo();
                case ChatMessageObjectType.Refused:
                    return new ChatMessageRefusedPayloadSdo();
                case ChatMessageObjectType.System:
                    return new ChatSystemMessagePayloadSdo();
                case ChatMessageObjectType.ReactionCreated:
                    return new ChatMessageReactionCreatedPayloadSdo();
                case ChatMessageObjectType.ReactionDeleted:
                    return new ChatMessageReactionDeletedPayloadSdo();
                case ChatMessageObjectType.IsTyping:
                    return new IsTypingChatMessagePayloadSdo();
                case ChatMessageObjectType.HasStoppedTyping:
                    return new HasStoppedTypingChatMessagePayloadSdo();
                default:
                    // Any value without a case, None included, yields the base payload tagged None
                    // rather than null.
                    return new ChatMessageBasePayloadSdo(ChatMessageObjectType.None);
            }
        }
    }
}
