/*
 * Tints the send button while a comment is being sent: the faded text color resource when the flag
 * is true, the theme primary background color when false.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class SendingCommentTintImageViewTargetBinding
    : MvxAndroidTargetBinding<Android.Widget.ImageView, bool>
    {
        public SendingCommentTintImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, bool value)
        {
            if (target != null)
            {
                // Both branches use the single-argument SrcAtop filter.
                if (value)
                {
                    // The color resource is resolved through AndroidService.Instance.Context
                    // rather than the view's own context.
                    target.SetColorFilter(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.generic_faded_text_color)));
                }
                else
                {
                    target.SetColorFilter(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
                }
            }
        }
    }
}
