/*
 * Turns a colour string into a System.Drawing.Color, first looking it up in the shared colour
 * cache and parsing it with Android's ParseColor on a miss.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using MvvmCross.Plugin.Color;
using Color = System.Drawing.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class HexaToColorConverter :
        MvxColorValueConverter<string>
    {
        protected override Color Convert(string value, object parameter, CultureInfo culture)
        {
            if (!GlobalCache.ColorsCache.TryGet(value, out Android.Graphics.Color currentElementBackgroundNative))
            {
                // ParseColor accepts forms such as #RRGGBB and throws for text it cannot parse. A
                // miss is parsed again on every call, since nothing here writes to the cache.
                currentElementBackgroundNative = Android.Graphics.Color.ParseColor(value);
            }
            // ToArgb packs alpha and RGB into one int, which FromArgb unpacks unchanged into the
            // managed colour type.
            System.Drawing.Color bgColor = System.Drawing.Color.FromArgb(currentElementBackgroundNative.ToArgb());
            return bgColor;
        }
    }
}
