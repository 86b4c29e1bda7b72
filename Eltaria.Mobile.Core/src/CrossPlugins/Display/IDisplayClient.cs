/*
 * Contracts for asking the platform about the display: its density bucket, its theme, and a
 * dark-theme flag.
 */
namespace Eltaria.Mobile.Core.CrossPlugins.Display
{
    public enum ScreenDensity
    {
        Ldpi,
        mdpi,
        hdpi,
        xhdpi,
        xxhdpi,
        xxxhdpi,
        xxxxhdpi
    }

    public enum OsTheme
    {
        Dark,
        Light,
        Other
    }

    public interface IDisplayClient
    {
        OsTheme GetOsTheme();

        ScreenDensity GetScreenDensity();

        bool IsOsThemeIsDark { get; }
    }
}
