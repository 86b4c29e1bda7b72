using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks the root screen to go back home and open the user's own contents.
    /// </summary>
    public class GoToMyContentsMessage : MvxMessage
    {
        public GoToMyContentsMessage(object sender)
            : base(sender)
        {
        }
    }
}
