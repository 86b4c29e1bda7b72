/*
 * Shows a toast for any message object. SendToast turns the message into text with
 * ToastMessageHelper and wraps it in an MvxMsgToast with the given type, destination, length and
 * dismiss type. It then hands the toast to the toaster client. The service itself is a lazily
 * created shared instance.
 */
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Eltaria.Mobile.Core.Services.Notifications
{
    public class ToastMessagingService : ServiceBase
    {
        private static ToastMessagingService _instance;
        private static readonly object Instancelock = new object();

        public static ToastMessagingService Instance
        {
            get
            {
                if (_instance != null) return _instance;
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new ToastMessagingService();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// With the defaults, a call shows a long toast at the Toast destination with no dismiss
        /// type.
        /// </summary>
        public void SendToast(
            object sender,
            ToastMessageType type, 
            object message, 
            MvxMsgToast.ToastLength length = MvxMsgToast.ToastLength.Long,
            ToastDestination destination = ToastDestination.Toast,
            ToastMessageType? dismissType = null)
        {
            // A null message is dropped silently, so no toast is shown and nothing is reported.
            if (message == null)
            {
                return;
            }

            // The text reaches the toast through the StringMessage initializer, not through the
            // empty string passed to the constructor.
            MvxMsgToast toast = new MvxMsgToast(
                sender, 
                type, 
                destination, 
                length,
                "",
                dismissType)
            {
                StringMessage = ToastMessageHelper.GetStringMessage(message),
            };

            XService.Instance.ToasterClient.DisplayToast(toast);
        }
    }
}
