using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks the menu to check the challenges' status again.
    /// </summary>
    public class CheckChallengeStatusMessage : MvxMessage
    {
        public CheckChallengeStatusMessage(object sender)
            : base(sender)
        {
        }
    }
}
