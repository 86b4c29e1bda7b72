/*
 * Turns a chat message's raw text into styled text for a TextView. The mention parser runs first
 * and rewrites mentions into names, then the link parser runs on that rewritten text, and spans
 * for both are laid on one SpannableStringBuilder. Each link span opens its address through the
 * app's web browser service when tapped, which works only because the TextView is given a link
 * movement method.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Links;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Renlaro.Eltaria.Mobile.Droid.TextParsers.Chat
{
    /// <summary>
    /// Shows a chat message's text: each mention becomes the person's name, bold and in the given
    /// colour, and each link is underlined in that colour and opens in the app's web browser
    /// service. Text with neither is shown as it came.
    /// </summary>
    public class AndroidChatMessageParserComponent
    {
        private readonly Color _color;
        private readonly MentionParser _mentionParser = new MentionParser();
        private readonly LinkParser _linkParser = new LinkParser();

        public AndroidChatMessageParserComponent(Color color)
        {
            _color = color;
        }

        /// <summary>
        /// Mentions are replaced first, so links are looked for in the text as shown.
        /// </summary>
        public void SetValue(TextView target, string text)
        {
            if (target == null)
                return;

            // Null text is shown as empty.
            var shownText = text ?? string.Empty;
            var hasMentions = _mentionParser.TryParseText(shownText, out var mentionParsingResult);
            if (hasMentions)
            {
                shownText = mentionParsingResult.ParsedString;
            }

            var hasLinks = _linkParser.TryParseText(shownText, out var linkParsingResult);
            // With nothing to style, the plain string is set and the view's movement method is
            // left as it was.
            if (!hasMentions && !hasLinks)
            {
                target.Text = shownText;
                return;
            }

            var ssb = new SpannableStringBuilder(shownText);
            if (hasMentions)
            {
                foreach (var mentionInfo in mentionParsingResult.Mentions)
                {
                    // The span covers the inserted name: a mention starting at 6 with the name
                    // "Ann Lee" (length 7) styles characters 6 to 13. ExclusiveInclusive means
                    // text inserted right after the span's end would take on its style.
                    var end = mentionInfo.StartIndex + mentionInfo.UserFullname.Length;
                    ssb.SetSpan(new StyleSpan(TypefaceStyle.Bold), mentionInfo.StartIndex, end, SpanTypes.ExclusiveInclusive);
                    ssb.SetSpan(new ForegroundColorSpan(_color), mentionInfo.StartIndex, end, SpanTypes.ExclusiveInclusive);
                }
            }

            if (hasLinks)
            {
                foreach (var parsedLinkInfo in linkParsingResult.Links)
                {
                    // The link's end is its start plus its length, so the parsed link must appear
                    // unchanged at StartIndex in the shown text.
                    ssb.SetSpan(new ChatLinkClickableSpan(parsedLinkInfo.Link, _color),
                        parsedLinkInfo.StartIndex,
                        parsedLinkInfo.StartIndex + parsedLinkInfo.Link.Length,
                        SpanTypes.ExclusiveInclusive);
                }

                // Without LinkMovementMethod, taps on the text never reach the ClickableSpan's
                // OnClick.
                target.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            }

            // The Spannable buffer type keeps the spans attached to the text the view holds.
            target.SetText(ssb, TextView.BufferType.Spannable);
        }

        private class ChatLinkClickableSpan : ClickableSpan
        {
            private readonly string _url;
            private readonly Color _linkColor;

            public ChatLinkClickableSpan(string url, Color linkColor)
            {
                _url = url;
                _linkColor = linkColor;
            }

            public override void UpdateDrawState(TextPaint ds)
            {
                // Replaces the default link look with an underline in the component's own colour.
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
