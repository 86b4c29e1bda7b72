/*
 * Switches a chat room's last-message preview between bold and normal weight from a bool unread
 * flag. The shared theme format helper keeps the size at 13 in both states.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Chat
{
    /// <summary>
    /// Bolds the last message preview for unread rooms at 13 sp; both states use the alternate
    /// foreground colour.
    /// </summary>
    public class UnreadLastMessageTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool>
    {
        public UnreadLastMessageTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, bool value)
        {
            if (value)
            {
                ThemeHelper.FormatViewText(target, TypefaceStyle.Bold, 13);
            }
            else
            {
                ThemeHelper.FormatViewText(target, TypefaceStyle.Normal, 13);
            }
            
            // This sits outside the branch, so both true and false end with this colour. It is
            // read from the theme service on each call rather than cached.
            target.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
        }
    }
}
