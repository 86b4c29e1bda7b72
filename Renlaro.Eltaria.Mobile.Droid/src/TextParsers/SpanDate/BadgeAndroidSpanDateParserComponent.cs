/*
 * Builds the text shown in a badge TextView from a span-date parsing result, making each date bold
 * and colouring it with the theme's badge title colour.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.SpanDate;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.TextParsers.SpanDate
{
    public class BadgeAndroidSpanDateParserComponent : AndroidTextParserComponent<SpanDateParsingResult>
    {
        public BadgeAndroidSpanDateParserComponent(TextView target, ITextParser<SpanDateParsingResult> parser) : base(target, parser)
        {
        }

        protected override void HandleParsingResult(TextView target, SpanDateParsingResult spanDateParsingResult)
        {
            var spannableString = new SpannableStringBuilder(spanDateParsingResult.ParsedString);

            foreach (var span in spanDateParsingResult.SpanDateInfos)
            {
                // Each date's range runs from StartIndex to StartIndex plus the date's length. For
                // example, a 10-character date at index 5 styles characters 5 to 14.
                // InclusiveInclusive extends the styling to text inserted at either edge.
                spannableString.SetSpan(new StyleSpan(TypefaceStyle.Bold), span.StartIndex, span.StartIndex + span.Date.Length, SpanTypes.InclusiveInclusive);
                spannableString.SetSpan(new ForegroundColorSpan(ThemeService.Instance.BadgesTitleColor.ToAndroidColor()), span.StartIndex, span.StartIndex + span.Date.Length, SpanTypes.InclusiveInclusive);
            }

            // BufferType.Spannable keeps the spans attached when the text is set on the view.
            target.SetText(spannableString, TextView.BufferType.Spannable);
        }
    }
}
