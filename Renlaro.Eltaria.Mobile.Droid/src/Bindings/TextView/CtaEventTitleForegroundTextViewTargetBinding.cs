/*
 * Sets a text view's colour from the post's CTA title colour: a blank value gives white #ffffff,
 * while an unparsable one gives grey #666666.
 */
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.Target;

using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CtaEventTitleForegroundTextViewTargetBinding : MvxAndroidTargetBinding
    {
        public CtaEventTitleForegroundTextViewTargetBinding(object target) : base(target)
        {
        }

        public override System.Type TargetType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            Android.Widget.TextView v = target as Android.Widget.TextView;

            EltariaPostSdo p = value as EltariaPostSdo;

            // Needs CtaInfos to be non-null; only a parse failure is caught.
            if (p != null && v != null)
            {
                Color color;

                try
                {
                    color = Color.ParseColor(p.CtaInfos.TitleColor.IsNullOrWhiteSpace()
                        ? "#ffffff"
                        : p.CtaInfos.TitleColor);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    // This parse-failure colour is grey, unlike the white used for a blank value.
                    color = Color.ParseColor("#666666");
                }

                v.SetTextColor(color);
            }
        }
    }
}
