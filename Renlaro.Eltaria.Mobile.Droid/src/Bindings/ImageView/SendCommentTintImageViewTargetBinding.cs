/*
 * Tints the send-comment button from the comment text: the theme disabled color while the text is
 * null, empty or whitespace, otherwise the theme button color.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class SendCommentTintImageViewTargetBinding
    : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public SendCommentTintImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            if (target != null)
            {
                // Whitespace-only text such as "   " counts as empty.
                if (value.IsNullOrWhiteSpace())
                {
                    // The single-argument SetColorFilter uses SrcAtop mode.
                    target.SetColorFilter(ThemeService.Instance.ButtonDisabledColor.ToAndroidColor());
                }
                else
                {
                    target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                }
            }
        }
    }
}
