/*
 * Renders a challenge description given as HTML with clickable links. Null or empty values are
 * skipped, so the previous text stays.
 */
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class ChallengeDescriptionTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        public ChallengeDescriptionTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                ISpannable spanned;
                // Android N and later use FromHtml with legacy mode; older versions only have the
                // one-argument form.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                    spanned = new SpannableString(Html.FromHtml(value, FromHtmlOptions.ModeLegacy));
                else
                    spanned = new SpannableString(Html.FromHtml(value));

                target.TextFormatted = spanned;
                // LinkMovementMethod lets taps on links in the HTML open them.
                target.MovementMethod = LinkMovementMethod.Instance;
            }
        }
    }
}
