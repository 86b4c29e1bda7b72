/*
 * Two simple bindings that set a TextView's text, one from a string and one from an int, and then
 * apply the shared normal text format at size 15.
 */
using Android.Graphics;
using Android.Util;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class GenericTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        public GenericTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            // The text is set first and then the format is applied.
            target.Text = value;
            ThemeHelper.FormatViewText(target, TypefaceStyle.Normal, 15);

        }
    }

    public class GenericTextViewAsIntTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, int>
    {
        public GenericTextViewAsIntTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, int value)
        {
            // The int is shown as its ToString form, so 42 appears as "42".
            target.Text = value.ToString();
            ThemeHelper.FormatViewText(target, TypefaceStyle.Normal, 15);
        }
    }
}
