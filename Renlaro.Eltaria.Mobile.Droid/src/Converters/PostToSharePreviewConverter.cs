/*
 * Builds the preview text for a shared post from its view model: a bold title followed by the
 * description, or the description alone when there is no title.
 */
using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using System;
using System.Globalization;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class PostToSharePreviewConverter :
        MvxValueConverter<PostSharePreviewViewModel, SpannableString>
    {
        protected override SpannableString Convert(PostSharePreviewViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value == null)
            {
                return new SpannableString(string.Empty);
            }
            if (value.Title.IsNotNullOrWhiteSpace())
            {
                // Title and description are joined by "\n", and bold covers only the title's
                // characters. A null description leaves the title with a trailing newline, since
                // concatenation treats null as empty.
                var spannable =
                    new SpannableString(value.Title + "\n" + value.Description);
                //styling for Title
                spannable.SetSpan(
                    new StyleSpan(TypefaceStyle.Bold), 0, value.Title.Length, SpanTypes.ExclusiveExclusive);
                return spannable;
            }
            else if (value.Description.IsNotNullOrWhiteSpace())
            {
                // A whitespace-only title also falls through to this branch, so such a title is
                // never shown.
                return new SpannableString(value.Description);
            }
            else
            {
                // A null model, or a blank title together with a blank description, gives empty
                // text.
                return new SpannableString(string.Empty);
            }
        }
    }
}
