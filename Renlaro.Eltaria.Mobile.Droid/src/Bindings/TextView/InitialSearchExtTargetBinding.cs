/*
 * Hands a non-empty bound string to ThemeHelper.FormatViewButtonRounded together with an empty
 * second argument, to style a TextView.
 */
using Android.Content;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class InitialSearchExtTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        public InitialSearchExtTargetBinding(Android.Widget.TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            // Null or empty values leave the view exactly as it was, with no styling applied.
            if (!string.IsNullOrEmpty(value))
            {
                ThemeHelper.FormatViewButtonRounded(target, value, "");
            }
        }
    }
}
