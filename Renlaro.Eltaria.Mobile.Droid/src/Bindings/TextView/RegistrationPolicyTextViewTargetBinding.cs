/*
 * Renders an HTML string in a TextView and replaces its links with clickable spans. Each span is
 * drawn underlined in the theme's button colour and hands its stored link address to the web
 * browser service on tap. The parse call depends on the platform: legacy mode on Android N and
 * later, the one-argument form before that. LinkMovementMethod is then assigned so that touches
 * are routed to the spans.
 */
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.CrossPlugins;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Provides a binding between a string (the html link to registration policy) and the Droid textview singleton registrationServiceTextView.
    /// </summary>
    public class RegistrationPolicyTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        public RegistrationPolicyTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            ISpannable spans;

            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                spans = new SpannableString(Html.FromHtml(value, FromHtmlOptions.ModeLegacy));
            }
            else
            {
                spans = new SpannableString(Html.FromHtml(value));
            }

            var spannableString = new SpannableStringBuilder(spans);
            // Both the search range and the spans come from the builder, which holds a copy of the
            // parsed text, so the length read from the parsed text matches it.
            var urLSpans = spannableString.GetSpans(0, spans.Length(), Java.Lang.Class.FromType(typeof(URLSpan))).Cast<URLSpan>();

            foreach (var urlSpan in urLSpans.Safe())
            {
                var start = spannableString.GetSpanStart(urlSpan);
                var end = spannableString.GetSpanEnd(urlSpan);
                var flags = spannableString.GetSpanFlags(urlSpan);
                var clickable = new RegistrationPolicyClickableSpan(urlSpan);
                // Copying the start, end and flags before removing the URLSpan keeps the link
                // covering the same characters with the same span behaviour.
                spannableString.SetSpan(clickable, start, end, flags);
                spannableString.RemoveSpan(urlSpan);
            }

            target.TextFormatted = spannableString;
            target.MovementMethod = LinkMovementMethod.Instance;
        }

        private class RegistrationPolicyClickableSpan : ClickableSpan
        {
            private URLSpan _urlSpan;

            public RegistrationPolicyClickableSpan(URLSpan urlSpan) : base()
            {
                _urlSpan = urlSpan;
            }

            public override void UpdateDrawState(TextPaint ds)
            {
                // Assigning rather than combining leaves underline as the only paint flag set on
                // the text.
                ds.Flags = PaintFlags.UnderlineText;
                ds.Color = global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor.ToAndroidColor();
            }

            public override void OnClick(View widget)
            {
                // Each span opens the address stored in its own URLSpan, so several links in one
                // string each lead to their own page.
                XService.Instance.WebBrowser.ShowWebPage(_urlSpan.URL);
            }
        }
    }
}
