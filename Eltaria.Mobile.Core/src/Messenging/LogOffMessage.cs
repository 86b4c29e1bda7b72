using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Published once the user has signed out, so the root screen can close.
    /// </summary>
    public class LogOffMessage : MvxMessage
    {
        public LogOffMessage(object sender)
            : base(sender)
        {
        }
    }
}
