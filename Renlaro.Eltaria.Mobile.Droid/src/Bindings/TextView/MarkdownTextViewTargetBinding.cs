/*
 * Renders the bound string as HTML into a TextView. It uses the legacy-mode overload on Android N
 * and later and the one-argument FromHtml on older versions.
 */
using Android.OS;
using Android.Text;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class MarkdownTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        public MarkdownTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                target.TextFormatted = Html.FromHtml(value, FromHtmlOptions.ModeLegacy);
            else
                target.TextFormatted = Html.FromHtml(value);
        }
    }
}
