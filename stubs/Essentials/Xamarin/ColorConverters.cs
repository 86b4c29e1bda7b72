// Stand-in for Xamarin.Essentials' ColorConverters: colors from hex text.
using System.Drawing;
using System.Globalization;

namespace Xamarin.Essentials
{
    public static class ColorConverters
    {
        /// <summary>
        /// Reads "#RGB", "#ARGB", "#RRGGBB" or "#AARRGGBB" (the "#" may be left out); a color
        /// without alpha is opaque.
        /// </summary>
        public static Color FromHex(string hex)
        {
            var digits = hex.TrimStart('#');
            if (digits.Length == 3 || digits.Length == 4)
                digits = string.Concat(digits.Select(c => new string(c, 2)));
            if (digits.Length == 6)
                digits = "FF" + digits;
            if (digits.Length != 8)
                throw new ArgumentException($"'{hex}' is not a hex color.", nameof(hex));
            return Color.FromArgb(int.Parse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }
    }
}
