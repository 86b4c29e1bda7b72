/*
 * Makes each Twitter link the parser found bold, colored with the primary resource color and
 * clickable. The visible range comes from the link's Text, and a click opens its Link through
 * ExternalBrowserClickableSpan. The styled text then replaces the TextView content.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Twitter;

namespace Renlaro.Eltaria.Mobile.Droid.TextParsers.Twitter
{
    public class AndroidTwitterParserComponent : AndroidTextParserComponent<TwitterParsingResult>
    {
        public AndroidTwitterParserComponent(TextView target, ITextParser<TwitterParsingResult> parser) : base(target,
            parser)
        {
        }

        protected override void HandleParsingResult(TextView target, TwitterParsingResult twitterParsingResult)
        {
            SpannableStringBuilder ssb = new SpannableStringBuilder(twitterParsingResult.ParsedString);

            foreach (var twitterLink in twitterParsingResult.TwitterLinks)
            {
                // All three spans use Text length rather than Link length, because the shown text
                // and the target URL are separate values and can differ in length.
                ssb.SetSpan(new StyleSpan(TypefaceStyle.Bold),
                    twitterLink.StartIndex,
                    twitterLink.StartIndex + twitterLink.Text.Length,
                    SpanTypes.ExclusiveInclusive);
                ssb.SetSpan(new ExternalBrowserClickableSpan(twitterLink.Link),
                    twitterLink.StartIndex,
                    twitterLink.StartIndex + twitterLink.Text.Length,
                    SpanTypes.ExclusiveInclusive);
                // The primary color is resolved through the TextView's context for each link.
                ssb.SetSpan(
                        new ForegroundColorSpan(new Color(ContextCompat.GetColor(target.Context, Resource.Color.primary)
                        )),
                        twitterLink.StartIndex,
                        twitterLink.StartIndex + twitterLink.Text.Length,
                        SpanTypes.ExclusiveInclusive);
            }
            target.SetText(ssb, TextView.BufferType.Spannable);
            // Without this, the clickable spans would not receive taps.
            target.MovementMethod = LinkMovementMethod.Instance;
        }
    }
}
