/*
 * Renders an HTML string in a TextView with tappable links that open through
 * ExternalBrowserClickableSpan instead of the default URLSpan handling. The HTML is parsed into a
 * spannable, and each URLSpan is swapped for the new span over the same range. LinkMovementMethod
 * then lets those spans receive taps.
 */
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using System;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class HtmlLinkableTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, String>
    {
        public HtmlLinkableTextViewTargetBinding(Android.Widget.TextView target) : base(target) { }

        protected override void SetValueImpl(Android.Widget.TextView target, String stringValue)
        {
            // Null or empty text returns early and leaves the previous content in place.
            if (string.IsNullOrEmpty(stringValue))
            {
                return;
            }

            var text = new SpannableString(stringValue.FromHtml());
            var mutable = new SpannableStringBuilder(text);

            // The spans are fetched once before the loop, so removing each one while iterating
            // does not change the set being walked.
            var urlSpans = mutable.GetSpans(0, text.Length(), Java.Lang.Class.FromType(typeof(URLSpan))).Cast<URLSpan>();
            foreach (var urlSpan in urlSpans.Safe())
            {
                int start = mutable.GetSpanStart(urlSpan);
                int end = mutable.GetSpanEnd(urlSpan);
                // Reusing the original flags keeps the new span behaving like the old one when
                // text is inserted at its edges.
                var flags = mutable.GetSpanFlags(urlSpan);
                var browserClickableSpan = new ExternalBrowserClickableSpan(urlSpan.URL);
                mutable.SetSpan(browserClickableSpan, start, end, flags);
                mutable.RemoveSpan(urlSpan);
            }

            target.TextFormatted = mutable;
            target.MovementMethod = LinkMovementMethod.Instance;
        }
    }
}
