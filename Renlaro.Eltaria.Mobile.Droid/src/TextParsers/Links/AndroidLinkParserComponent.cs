/*
 * Turns each link reported by the parser into an underlined, colored, clickable span over the
 * parsed text, then shows it in the TextView. The nested span class holds one URL and the chosen
 * color, so each link draws and opens independently. A click opens the URL through the app's
 * WebBrowser service.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Links;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Renlaro.Eltaria.Mobile.Droid.TextParsers.Links
{
    internal class AndroidLinkParserComponent : AndroidTextParserComponent<LinkParsingResult>
    {
        /// <summary>
        /// Applied to every link span that this component creates.
        /// </summary>
        private Color _linkColor;

        public AndroidLinkParserComponent(TextView target, ITextParser<LinkParsingResult> parser, Color linkColor)
            : base(target, parser)
        {
            _linkColor = linkColor;
        }

        protected override void HandleParsingResult(TextView target, LinkParsingResult parsingResult)
        {
            SpannableStringBuilder ssb = new SpannableStringBuilder(parsingResult.ParsedString);

            foreach (var parsedLinkInfo in parsingResult.Links)
            {
                // The span ends at StartIndex plus Link length, so the link must appear verbatim
                // at StartIndex in ParsedString. For example, StartIndex 6 with a 20-character
                // link covers characters 6 to 25. ExclusiveInclusive means text inserted right
                // after the link would extend the span.
                ssb.SetSpan(new LinkParserClickableSpan(parsedLinkInfo.Link, _linkColor),
                    parsedLinkInfo.StartIndex,
                    parsedLinkInfo.StartIndex + parsedLinkInfo.Link.Length,
                    SpanTypes.ExclusiveInclusive);
            }

            target.SetText(ssb, TextView.BufferType.Spannable);
            // Without LinkMovementMethod the TextView does not route taps to
            // ClickableSpan.OnClick, and the links would be inert.
            target.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        private class LinkParserClickableSpan : ClickableSpan
        {
            private string _url;
            private Color _linkColor;

            public LinkParserClickableSpan(string url, Color linkColor)
            {
                _url = url;
                _linkColor = linkColor;
            }

            public override void UpdateDrawState(TextPaint ds)
            {
                // Flags is assigned, not combined, so any other paint flags already set on ds are
                // replaced by underline alone.
                ds.Flags = PaintFlags.UnderlineText;
                ds.Color = _linkColor;
            }

            public override void OnClick(View widget)
            {
                XService.Instance.WebBrowser.ShowWebPage(_url);
            }
        }
    }
}
