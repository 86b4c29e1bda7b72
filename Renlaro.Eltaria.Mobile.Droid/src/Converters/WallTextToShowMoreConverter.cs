/*
 * Builds the styled wall text. All text gets the EltariaBlue colour resource, and text over 320
 * characters is cut, then followed by a space and a bold localized show-more label.
 */
using System;
using System.Globalization;

using Android.Graphics;
using Android.Text;
using Android.Text.Style;

using MvvmCross.Converters;
using AndroidX.Core.Content;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class WallTextToShowMoreConverter : MvxValueConverter<string, ISpannable>
    {
        protected override ISpannable Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only text longer than 320 characters takes the truncating branch. Shorter text is
            // coloured as it is.
            if (value.ValueOrEmpty().Length > 320)
            {
                var newValue = value.TruncateText(320);

                var showMore = Wall.TxtShowMoreLabel;
                var showMoreLength = showMore.Length;

                var showMoreSpan = new SpannableString(newValue + " " + showMore);
                var allValueLength = showMoreSpan.Length();

                // The bold span covers only the last showMoreLength characters, which is the
                // label. For example, a 330-character span with a 9-character label is bold from
                // 321 to 330.
                showMoreSpan.SetSpan(new StyleSpan(TypefaceStyle.Bold), allValueLength - showMoreLength, allValueLength, SpanTypes.ExclusiveInclusive);
                // The blue foreground runs over the whole span, label included.
                showMoreSpan.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.EltariaBlue))), 0, allValueLength, SpanTypes.ExclusiveInclusive);

                return showMoreSpan;
            }

            var newSpan = new SpannableString(value.ValueOrEmpty());
            newSpan.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.EltariaBlue))), 0, newSpan.Length(), SpanTypes.ExclusiveInclusive);
            return newSpan;
        }
    }
}
