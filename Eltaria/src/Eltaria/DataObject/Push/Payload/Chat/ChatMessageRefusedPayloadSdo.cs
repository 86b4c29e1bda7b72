/*
 * Chat payload of object type Refused that reports a rejected message both as a
 * ChatMessageCreationErrorCodeSdo code and as free text.
 */
using Eltaria.DataObject.Chat;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatMessageRefusedPayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public ChatMessageRefusedPayloadSdo() : base(ChatMessageObjectType.Refused)
        {
        }

        #endregion

        #region Properties

        public string ErrorMessage { get; set; }
        public ChatMessageCreationErrorCodeSdo ErrorCode { get; set; }

        #endregion
    }
}
