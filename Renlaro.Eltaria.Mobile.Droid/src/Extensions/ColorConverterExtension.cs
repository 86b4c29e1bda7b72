/*
 * Converts a hex colour string to an Android Color through Xamarin.Essentials. It adds a missing
 * '#', and any failure is logged and yields default(Color).
 */
using System;
using Android.Graphics;
using Eltaria.Mobile.Common.Services;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class ColorConverterExtension
    {
        public static Color ToAndroidColor(this string hexColor)
        {
            try
            {
                // The check looks for '#' anywhere in the string, so "FF0000" becomes "#FF0000". A
                // null string throws here and lands in the catch.
                if (!hexColor.Contains("#"))
                {
                    hexColor = $"#{hexColor}";
                }

                return ColorConverters.FromHex(hexColor).ToPlatformColor();
            }
            catch (System.Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return default(Color);
            }
        }
    }
}
