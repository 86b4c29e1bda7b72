/*
 * Renders an HTML alert description into a TextView and makes its links clickable.
 */
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class AlertDescriptionTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        public AlertDescriptionTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            ISpannable spanned;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                spanned = new SpannableString(Html.FromHtml(value, FromHtmlOptions.ModeLegacy));
            else
                spanned = new SpannableString(Html.FromHtml(value));
            target.TextFormatted = spanned;
            // LinkMovementMethod makes taps on URL spans from the HTML open their links; without
            // it the links are shown but do nothing.
            target.MovementMethod = LinkMovementMethod.Instance;
        }
    }
}
