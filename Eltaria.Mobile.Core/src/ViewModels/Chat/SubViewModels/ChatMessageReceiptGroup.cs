using System.Collections.Generic;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    /// <summary>
    /// One section of a message's recipients: those who read it, or those who did not yet. The
    /// section's Key is its label, and its Count includes the header row.
    /// </summary>
    public class ChatMessageReceiptGroup : ISectionViewModel
    {
        public enum GroupType
        {
            Read,
            Unread
        }

        public string Label { get; set; }
        public GroupType Type { get; set; }
        public List<ChatRoomDetailParticipantViewModel> Participants { get; set; }

        public int Count => Participants.Safe().Count + 1;
        public IEnumerable<object> Objects => Participants;
        public string Key => Label;
    }
}
