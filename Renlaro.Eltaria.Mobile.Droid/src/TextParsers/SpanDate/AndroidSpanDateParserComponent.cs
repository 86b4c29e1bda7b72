/*
 * Makes every date the parser located bold and grey, then shows the styled text in the TextView.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using AndroidX.Core.Content;
using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.SpanDate;

namespace Renlaro.Eltaria.Mobile.Droid.TextParsers.SpanDate
{
    public class AndroidSpanDateParserComponent : AndroidTextParserComponent<SpanDateParsingResult>
    {
        public AndroidSpanDateParserComponent(TextView target, ITextParser<SpanDateParsingResult> parser) : base(target, parser)
        {
        }

        protected override void HandleParsingResult(TextView target, SpanDateParsingResult spanDateParsingResult)
        {
            SpannableStringBuilder ssb = new SpannableStringBuilder(spanDateParsingResult.ParsedString);

            foreach (var spanDateInfo in spanDateParsingResult.SpanDateInfos)
            {
                // Both spans run from StartIndex to StartIndex plus Date length, so Date must
                // match the characters at that position in ParsedString. For example, StartIndex 0
                // with a 10-character date covers characters 0 to 9.
                ssb.SetSpan(new StyleSpan(TypefaceStyle.Bold),
                    spanDateInfo.StartIndex,
                    spanDateInfo.StartIndex + spanDateInfo.Date.Length,
                    SpanTypes.ExclusiveInclusive);
                // The grey is looked up from resources through the TextView's context once for
                // each date, rather than once per parse.
                ssb.SetSpan(
                    new ForegroundColorSpan(new Color(ContextCompat.GetColor(target.Context, Resource.Color.grey))),
                    spanDateInfo.StartIndex,
                    spanDateInfo.StartIndex + spanDateInfo.Date.Length,
                    SpanTypes.ExclusiveInclusive);
            }
            target.SetText(ssb, TextView.BufferType.Spannable);
        }
    }
}
