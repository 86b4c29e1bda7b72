using System;

namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// Address of an image as Eltaria's image handler serves it at a given width: the image's
    /// address with a width parameter, e.g. ".../logo.png" at 200 gives ".../logo.png?width=200".
    /// A blank address gives an empty text.
    /// </summary>
    public static class EltariaImageHandlerWidthConverter
    {
        public static string Convert(string value, int width)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            var separator = value.Contains("?", StringComparison.Ordinal) ? "&" : "?";
            return $"{value}{separator}width={width}";
        }
    }
}
