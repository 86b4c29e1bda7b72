/*
 * Loads an Android drawable from an image URL string, for one-way binding.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using Java.Net;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ThumbnailConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var url = value as string;
            // Values that are not strings, and null or empty strings, give null.
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            try
            {
                var imageUrl = new URL(url);
                // The stream is opened and decoded on a thread-pool task, but .Result makes the
                // caller wait until the drawable is ready.
                return Task.Run(() => Drawable.CreateFromStream(imageUrl.OpenStream(), "src")).Result;
            }
            catch (Exception)
            {
                // Any failure, such as a malformed URL or a failed download, returns null instead
                // of propagating.
                return null;
            }
        }


        /// <summary>
        /// Converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
