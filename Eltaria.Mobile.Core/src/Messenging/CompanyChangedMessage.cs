using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Published after the current company has changed, so screens reload for the new one.
    /// </summary>
    public class CompanyChangedMessage : MvxMessage
    {
        public CompanyChangedMessage(object sender)
            : base(sender)
        {
        }
    }
}
