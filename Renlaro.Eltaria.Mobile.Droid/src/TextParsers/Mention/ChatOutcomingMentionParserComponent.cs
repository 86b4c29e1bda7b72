/*
 * Styles user mentions in the parsed text. The base AndroidMentionParserComponent colors each
 * mention with the theme's button color. ChatOutcomingMentionParserComponent replaces that styling
 * with bold plus the outgoing chat message foreground color. Both cover StartIndex up to
 * StartIndex plus UserFullname length, so the full name must sit verbatim at that position in
 * ParsedString. Colors are read from ThemeService on every parse, so a theme change shows on the
 * next bound value.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.TextParsers.Mention
{
    public class ChatOutcomingMentionParserComponent : AndroidMentionParserComponent
    {
        public ChatOutcomingMentionParserComponent(TextView target, ITextParser<MentionParsingResult> parser) : base(target,
            parser)
        {
        }

        /// <summary>
        /// Does not call base, so the button color from AndroidMentionParserComponent never applies
        /// here.
        /// </summary>
        protected override void HandleParsingResult(TextView target, MentionParsingResult mentionParsingResult)
        {
            SpannableStringBuilder ssb = new SpannableStringBuilder(mentionParsingResult.ParsedString);

            foreach (var mentionInfo in mentionParsingResult.Mentions)
            {
                // Bold and color are two spans over the same range. For example, a mention at
                // index 4 whose full name has 9 characters covers characters 4 to 12, because the
                // end index 13 is exclusive.
                ssb.SetSpan(new StyleSpan(TypefaceStyle.Bold), mentionInfo.StartIndex,
                    mentionInfo.StartIndex + mentionInfo.UserFullname.Length, SpanTypes.ExclusiveInclusive);
                ssb.SetSpan(
                    new ForegroundColorSpan(ThemeService.Instance.ChatOutcomingMessageForegroundColor.ToAndroidColor()),
                    mentionInfo.StartIndex,
                    mentionInfo.StartIndex + mentionInfo.UserFullname.Length,
                    SpanTypes.ExclusiveInclusive);
            }
            target.SetText(ssb, TextView.BufferType.Spannable);
        }
    }

    public class AndroidMentionParserComponent : AndroidTextParserComponent<MentionParsingResult>
    {
        public AndroidMentionParserComponent(TextView target, ITextParser<MentionParsingResult> parser) : base(target,
            parser)
        {
        }

        /// <summary>
        /// Only a color span is added, with no bold and no click behavior, so mentions here are not
        /// tappable.
        /// </summary>
        protected override void HandleParsingResult(TextView target, MentionParsingResult mentionParsingResult)
        {
            SpannableStringBuilder ssb = new SpannableStringBuilder(mentionParsingResult.ParsedString);

            foreach (var mentionInfo in mentionParsingResult.Mentions)
            {
                ssb.SetSpan(
                    new ForegroundColorSpan(ThemeService.Instance.ButtonsColor.ToAndroidColor()),
                    mentionInfo.StartIndex,
                    mentionInfo.StartIndex + mentionInfo.UserFullname.Length,
                    SpanTypes.ExclusiveInclusive);
            }
            target.SetText(ssb, TextView.BufferType.Spannable);
        }
    }
}
