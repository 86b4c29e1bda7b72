/*
 * Tints the inline comment icon from a nullable flag: the theme commented color when true, plain
 * white when false.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class InlaidCommentTintImageViewTargetBinding
    : MvxAndroidTargetBinding<Android.Widget.ImageView, bool?>
    {
        public InlaidCommentTintImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, bool? value)
        {
            // A null target or null flag returns early, so the icon keeps its previous tint.
            if (target is null
                || !value.HasValue)
            {
                return;
            }

            // The single-argument SetColorFilter uses Android's default SrcAtop mode; white is
            // resolved from the platform color resource through AndroidService's context.
            target.SetColorFilter(
                value.Value
                ? ThemeService.Instance.ActionCommentCommentedColor.ToAndroidColor()
                : new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White)));
        }
    }
}
