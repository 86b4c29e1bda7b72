/*
 * Shows a value given as HTML in a TextView as formatted spans. A null value is skipped, so the
 * previous text stays.
 */
using Android.OS;
using Android.Text;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Chat
{
    public class ChatAddUserFullnameTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        public ChatAddUserFullnameTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            if (value == null)
                return;

            ISpannable spanned;
            // On Android N and later the overload with explicit legacy mode is used; older
            // versions only have the one-argument FromHtml.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                spanned = new SpannableString(Html.FromHtml(value, FromHtmlOptions.ModeLegacy));
            else
                spanned = new SpannableString(Html.FromHtml(value));

            target.TextFormatted = spanned;
        }
    }
}
