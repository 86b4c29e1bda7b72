/*
 * Maps a bool unread flag onto a chat date label through the shared theme text helper. True sets
 * bold at size 11 and then applies date-time formatting, while false sets normal weight at the
 * same size. Either way, the alternate foreground theme colour is set last.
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
    /// Unread dates are bold and also get date-time formatting; read dates only revert to normal
    /// weight.
    /// </summary>
    public class UnreadDateTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool>
    {
        public UnreadDateTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, bool value)
        {
            if (value)
            {
                ThemeHelper.FormatViewText(target, TypefaceStyle.Bold, 11);
                // This runs after the weight and size step and only for unread dates, and the
                // false branch makes no matching call.
                ThemeHelper.FormatViewTextDateTime(target);
            }
            else
            {
                ThemeHelper.FormatViewText(target, TypefaceStyle.Normal, 11);
            }

            // This is set after the helper calls, so it overrides any colour they applied,
            // whichever branch ran.
            target.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
        }
    }
}
