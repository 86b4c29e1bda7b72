/*
 * Builds the styled text of a notification. The title and the content are each run through the
 * Core TextPlainConverter. The results are then combined into a SpannableString whose title part
 * is enlarged to 1.2 times and, when content follows, also made bold. The layout used depends on
 * which of the two results has visible text.
 */
using System;
using System.Globalization;
using System.Text;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class NotificationContentConverter :
        MvxValueConverter<NotificationContentExtended, SpannableString>
    {
        protected override SpannableString Convert(NotificationContentExtended value, Type targetType, object parameter, CultureInfo culture)
        {
            var converter = new TextPlainConverter();
            // The casts require the Core converter to return strings for both fields.
            string title = (string)converter.Convert(value.Title, targetType, parameter, culture);
            string content = (string)converter.Convert(value.Content, targetType, parameter, culture);
            SpannableString notificationString;
            // With no usable title only the content is shown, and the span covers none of it.
            if (title.IsNullOrWhiteSpace())
            {
                notificationString = new SpannableString(content);
                notificationString.SetSpan(new RelativeSizeSpan(1.2f), 0, 0, SpanTypes.InclusiveInclusive);
            }
            else if (content.IsNotNullOrWhiteSpace())
            {
                // Title and content are separated by "\r\n". Both spans cover only [0,
                // title.Length), e.g. title "New" and content "Hi" give "New\r\nHi" with spans
                // over characters 0 to 3.
                notificationString = new SpannableString(title + "\r\n" + content);
                notificationString.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, title.Length, SpanTypes.InclusiveInclusive);
                notificationString.SetSpan(new RelativeSizeSpan(1.2f), 0, title.Length, SpanTypes.InclusiveInclusive);
            }
            else
            {
                // With a title but blank content, only the title is shown, enlarged but not bold.
                notificationString = new SpannableString(title);
                notificationString.SetSpan(new RelativeSizeSpan(1.2f), 0, title.Length, SpanTypes.InclusiveInclusive);
            }
            return notificationString;
        }
    }
}
