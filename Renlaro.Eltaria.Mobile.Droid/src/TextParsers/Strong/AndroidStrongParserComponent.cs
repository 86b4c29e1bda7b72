/*
 * Applies a bold span over each strong-text range the parser returned and shows the result,
 * without adding color or click behavior.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Strong;

namespace Renlaro.Eltaria.Mobile.Droid.TextParsers.Strong
{
    public class AndroidStrongParserComponent : AndroidTextParserComponent<StrongTextParsingResult>
    {
        public AndroidStrongParserComponent(TextView target, ITextParser<StrongTextParsingResult> parser) : base(target,
            parser)
        {
        }

        protected override void HandleParsingResult(TextView target, StrongTextParsingResult strongTextParsingResult)
        {
            SpannableStringBuilder ssb = new SpannableStringBuilder(strongTextParsingResult.ParsedString);

            foreach (var strongTextInfo in strongTextParsingResult.StrongTexts)
            {
                // Value must be the text exactly as it appears in ParsedString. For example,
                // StartIndex 10 with a 5-character Value bolds characters 10 to 14.
                ssb.SetSpan(new StyleSpan(TypefaceStyle.Bold), strongTextInfo.StartIndex,
                    strongTextInfo.StartIndex + strongTextInfo.Value.Length, SpanTypes.ExclusiveInclusive);
            }

            target.SetText(ssb, TextView.BufferType.Spannable);
        }
    }
}
