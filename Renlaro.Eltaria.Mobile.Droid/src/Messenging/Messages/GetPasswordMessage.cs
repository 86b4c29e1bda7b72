using MvvmCross.Plugin.Messenger;

namespace Renlaro.Eltaria.Mobile.Droid.Messenging.Messages
{
    /// <summary>
    /// What the device's screen-lock confirmation (request code 101) gave back to the activity
    /// that asked: whether the user confirmed it.
    /// </summary>
    public class GetPasswordMessage : MvxMessage
    {
        public GetPasswordMessage(object sender, bool success) : base(sender)
        {
            Success = success;
        }

        public bool Success { get; }
    }
}
