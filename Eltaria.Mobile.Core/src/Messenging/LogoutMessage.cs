using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks every screen to sign the user out, whoever detected that the session is over.
    /// </summary>
    public class LogoutMessage : MvxMessage
    {
        public LogoutMessage(object sender)
            : base(sender)
        {
        }
    }
}
