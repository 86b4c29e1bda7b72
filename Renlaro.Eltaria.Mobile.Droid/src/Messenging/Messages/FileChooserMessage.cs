using Android.App;
using Android.Content;
using MvvmCross.Plugin.Messenger;

namespace Renlaro.Eltaria.Mobile.Droid.Messenging.Messages
{
    /// <summary>
    /// What the file picker an embedded web page opened gives back to the root activity: its result
    /// code and the intent holding the files chosen; the screen whose page asked receives it.
    /// </summary>
    public class FileChooserMessage : MvxMessage
    {
        public FileChooserMessage(object sender, Result resultCode, Intent intent) : base(sender)
        {
            ResultCode = resultCode;
            Intent = intent;
        }

        public Result ResultCode { get; }

        public Intent Intent { get; }
    }
}
