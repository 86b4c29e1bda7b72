using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks for the notification list to be fetched again, as iOS does when the app comes back to
    /// the foreground.
    /// </summary>
    public class IosRefreshNotifsMessage : MvxMessage
    {
        public IosRefreshNotifsMessage(object sender)
            : base(sender)
        {
        }
    }
}
