/*
 * Adds an underline to a TextView's paint flags when the flag is true.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class BoolUnderlinedTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool>
    {
        public BoolUnderlinedTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, bool value)
        {
            if (value)
            {
                // A false value does not clear the flag, so a view that was underlined once stays
                // underlined.
                target.PaintFlags = target.PaintFlags | PaintFlags.UnderlineText;
            }
        }
    }
}
