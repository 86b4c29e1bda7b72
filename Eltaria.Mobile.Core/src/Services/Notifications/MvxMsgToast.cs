using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Models.ToastMessaging;

namespace Eltaria.Mobile.Core.Services.Notifications
{
    /// <summary>
    /// A toast to show: its kind, where it goes, how long it stays and its text. View models
    /// receive it through the messenger; the toaster client displays it.
    /// </summary>
    public class MvxMsgToast : MvxMessage
    {
        public enum ToastLength
        {
            Short,
            Long,
            Indefinite
        }

        public MvxMsgToast(
            object sender,
            ToastMessageType messageType,
            ToastDestination destination,
            ToastLength length,
            string stringMessage,
            ToastMessageType? dismissType = null)
            : base(sender)
        {
            MessageType = messageType;
            Destination = destination;
            Length = length;
            StringMessage = stringMessage;
            DismissType = dismissType;
        }

        public ToastMessageType MessageType { get; }

        public ToastDestination Destination { get; }

        public ToastLength Length { get; }

        public string StringMessage { get; set; }

        /// <summary>
        /// The kind of toast that dismisses this one, if any.
        /// </summary>
        public ToastMessageType? DismissType { get; }
    }
}
