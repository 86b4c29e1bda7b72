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
    public class UnreadDateTextViewTargetBinding : MvxAndroidTargetBinding<TextView, bool>
    {
        public UnreadDateTextViewTargetBinding(TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, bool value)
        {
            if (value)
            {
                ThemeHelper.FormatViewText(target, TypefaceStyle.Bold, 11);
                ThemeHelper.FormatViewTextDateTime(target);
            }
            else
            {
                ThemeHelper.FormatViewText(target, TypefaceStyle.Normal, 11);
            }

            target.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
        }
    }
}
