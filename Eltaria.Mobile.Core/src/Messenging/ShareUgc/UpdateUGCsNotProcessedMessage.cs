/*
 * Reports a PublishUgcMessage together with its processing state.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.ShareUgc
{
    public class UpdateUGCsNotProcessedMessage : MvxMessage
    {
        /// <summary>
        /// Waiting is the first member, so a State left at its default reads as Waiting.
        /// </summary>
        public enum State
        {
            Waiting,
            Sending,
            Removed,
            Added
        }

        /// <summary>
        /// Takes the sender last, unlike most messages here.
        /// </summary>
        public UpdateUGCsNotProcessedMessage(PublishUgcMessage message, State state, object sender) : base(sender)
        {
            UgcMessage = message;
            UgcMessageState = state;
        }

        public PublishUgcMessage UgcMessage { get; set; }
        public State UgcMessageState { get; set; }
    }
}
