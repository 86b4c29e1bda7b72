/*
 * Tints a call-to-action icon with the post's CTA title color, defaulting to white.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class CtaForegroundTintImageViewTargetBinding
    : MvxAndroidTargetBinding<Android.Widget.ImageView, EltariaPostSdo>
    {
        public CtaForegroundTintImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, EltariaPostSdo value)
        {
            if (target is not null && value is not null)
            {
                // White is the result whenever the title color is blank or cannot be parsed.
                var resultColor = Color.ParseColor("#ffffff");
                try
                {
                    // Color.ParseColor accepts forms such as "#12AB34" or "#8012AB34" and throws
                    // IllegalArgumentException for text like "12AB34", which the catch below turns
                    // into white.
                    resultColor = Color.ParseColor(value.CtaInfos.TitleColor.IsNullOrWhiteSpace()
                                                 ? "#ffffff"
                                                 : value.CtaInfos.TitleColor);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    resultColor = Color.ParseColor("#ffffff");
                }
                // SrcIn replaces the icon's colors while keeping its transparent areas.
                target.SetColorFilter(resultColor, PorterDuff.Mode.SrcIn);
            }
        }
    }
}
