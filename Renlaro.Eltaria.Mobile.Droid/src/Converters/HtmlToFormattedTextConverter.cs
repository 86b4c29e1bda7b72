/*
 * Renders an HTML string as an ISpannable for text views, choosing the Html.FromHtml overload by
 * the running Android version.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Java.Lang;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class HtmlToFormattedTextConverter : MvxValueConverter<string, ISpannable>
    {
        protected override ISpannable Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            ISpannable text;

            // From API 24 the flag form is used, and ModeLegacy keeps the block spacing of the
            // older one-argument call that serves earlier versions.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                text = new SpannableString(Html.FromHtml(value, FromHtmlOptions.ModeLegacy));
            }
            else
            {
                text = new SpannableString(Html.FromHtml(value));
            }

            return text;
        }
    }
}
