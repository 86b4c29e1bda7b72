/*
 * Sets a call-to-action button's text colour from the colour string in the post's CtaInfos.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CtaEventButtonForegroundTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, EltariaPostSdo>
    {
        public CtaEventButtonForegroundTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                Color frontColor;
                try
                {
                    // A blank colour string falls back to #ffffff. A string that ParseColor
                    // rejects, such as "blue-ish", throws IllegalArgumentException and is replaced
                    // by #666666 below.
                    frontColor = Color.ParseColor(value.CtaInfos.ButtonTextColor.IsNullOrWhiteSpace() ? "#ffffff" : value.CtaInfos.ButtonTextColor);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    frontColor = Color.ParseColor("#666666");
                }
                target.SetTextColor(frontColor);
            }
        }
    }
}
