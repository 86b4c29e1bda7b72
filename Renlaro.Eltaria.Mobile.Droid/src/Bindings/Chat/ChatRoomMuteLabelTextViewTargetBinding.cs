/*
 * Sets a mute button label from the mute flag: true shows the unmute text and false the mute text,
 * both in the theme's foreground colour.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Chat
{
    public class ChatRoomMuteLabelTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool>
    {
        public ChatRoomMuteLabelTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, bool value)
        {
            if (value)
                target.Text = ChatStrings.TxtUnMuteChatBtn;
            else
                target.Text = ChatStrings.TxtMuteChatBtn;

            // The colour is set on every update, so theme values are reapplied even when the text
            // stays the same.
            target.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }
    }
}
