/*
 * Carries one chat message with its sender, time and conversation details as an IToastPayload.
 */
using System;

namespace Eltaria.Notifications.ToastEngine.Core
{
    public class ConversationPayload : IToastPayload
    {
        public string SenderFullname { get; set; }
        public string SenderProfilePicture { get; set; }
        public string Message { get; set; }
        public DateTime MessageDate { get; set; }
        public bool IsGroupConversation { get; set; }
        public string ConversationName { get; set; }
        public string ConversationPicture { get; set; }
        /// <summary>
        /// A value type, so it reads Guid.Empty until set.
        /// </summary>
        public Guid ConversationId { get; set; }
    }
}
