/*
 * Sets a text view's colour from the post's CTA description colour, falling back to grey #666666
 * when the value is blank or cannot be parsed.
 */
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.Target;

using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CtaEventDescriptionForegroundTextViewTargetBinding : MvxAndroidTargetBinding
    {
        public CtaEventDescriptionForegroundTextViewTargetBinding(object target) : base(target)
        {
        }

        public override System.Type TargetType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            Android.Widget.TextView v = target as Android.Widget.TextView;

            EltariaPostSdo p = value as EltariaPostSdo;

            // Needs CtaInfos to be non-null; only a parse failure falls back to grey.
            if (p != null && v != null)
            {
                Color color;

                try
                {
                    color = Color.ParseColor(p.CtaInfos.DescriptionColor.IsNullOrWhiteSpace()
                        ? "#666666"
                        : p.CtaInfos.DescriptionColor);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    // ParseColor throws IllegalArgumentException for strings it cannot read, which
                    // lands here.
                    color = Color.ParseColor("#666666");
                }

                v.SetTextColor(color);
            }
        }
    }
}
