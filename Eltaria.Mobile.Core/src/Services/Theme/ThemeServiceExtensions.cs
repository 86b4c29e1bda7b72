/*
 * Formats a Color as an "#AARRGGBB" hex string. When a dark colour is given and dark mode is on,
 * it returns that string instead. Example: FromArgb(255,16,32,48) gives "#FF102030".
 */
using System.Drawing;
using Eltaria.Mobile.Theme;

namespace Eltaria.Mobile.Core.Services.Theme
{
    public static class ThemeServiceExtensions
    {
        public static string GetWofThemeColor(this Color color, string darkColor = null)
        {
            if (darkColor == null)
            {
                return $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}";
            }
            
            // When dark mode is off, the darkColor argument is ignored.
            return
                ThemeService.Instance.UseDarkMode 
                    ? darkColor 
                    : $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}";
        }
    }
}
