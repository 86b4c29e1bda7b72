/*
 * Sets a text view's colour from the post's CTA header text colour, falling back to white #ffffff
 * when the value is blank or cannot be parsed.
 */
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.Target;

using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CtaEventHeaderForegroundTextViewTargetBinding : MvxAndroidTargetBinding
    {
        public CtaEventHeaderForegroundTextViewTargetBinding(object target) : base(target)
        {
        }

        public override System.Type TargetType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            Android.Widget.TextView v = target as Android.Widget.TextView;

            EltariaPostSdo p = value as EltariaPostSdo;

            // Needs CtaInfos to be non-null; only a parse failure falls back to white.
            if (p != null && v != null)
            {
                Color color;

                try
                {
                    color = Color.ParseColor(p.CtaInfos.HeaderTextColor.IsNullOrWhiteSpace()
                        ? "#ffffff"
                        : p.CtaInfos.HeaderTextColor);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    // Reached when ParseColor throws IllegalArgumentException on a string it
                    // cannot read.
                    color = Color.ParseColor("#ffffff");
                }

                v.SetTextColor(color);
            }
        }
    }
}
