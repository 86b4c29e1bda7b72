/*
 * Resolves a post's image URL, optionally at a media size named by the binding parameter.
 */
using System;
using System.Globalization;

using MvvmCross.Converters;

using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Post
{
    public class PostToImageConverter : MvxValueConverter<EltariaPostSdo, string>
    {
        protected override string Convert(EltariaPostSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null post yields an empty string before any URL lookup.
            if (value == null)
            {
                return string.Empty;
            }

            if (parameter == null)
            {
                return value.GetImageUrl();
            }

            try
            {
                // This is Enum.Parse reached through the MediaSize type, so matching is
                // case-sensitive. A name that matches no member throws, and the catch falls back
                // to the default image URL.
                var mediaSize = (MediaSize)MediaSize.Parse(typeof(MediaSize), parameter.ToString());

                return value.GetImageUrl(mediaSize);
            }
            catch
            {
                return value.GetImageUrl();
            }
        }
    }
}
