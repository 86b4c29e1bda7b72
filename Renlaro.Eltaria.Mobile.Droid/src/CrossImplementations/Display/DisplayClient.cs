/*
 * Reports the system light or dark theme and maps the display density scale factor to a
 * ScreenDensity value. Both values are read through AndroidService.Instance.
 */
using System.Collections.Generic;
using Android.Content.Res;
using Android.OS;
using Eltaria.Mobile.Core.CrossPlugins.Display;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Display
{
    public class DisplayClient : IDisplayClient
    {
        /// <summary>
        /// Lookup is by exact float equality with the reported density. A factor such as 2.75
        /// matches no key and falls back to the default in GetScreenDensity.
        /// </summary>
        readonly IDictionary<float, ScreenDensity> _densities = new Dictionary<float, ScreenDensity>
        {
	        { 1.0f, ScreenDensity.Ldpi },
            { 1.5f, ScreenDensity.mdpi },
            { 2.0f, ScreenDensity.hdpi },
            { 2.6f, ScreenDensity.xhdpi },
            { 3.0f, ScreenDensity.xhdpi },
            { 3.5f, ScreenDensity.xxhdpi },
            { 4.0f, ScreenDensity.xxxxhdpi }
        };

        public bool IsOsThemeIsDark => GetOsTheme() == OsTheme.Dark;

        public OsTheme GetOsTheme()
        {
	        // SDK levels below 8 skip the UiMode query and report Light.
	        if ((int)Build.VERSION.SdkInt < 8)
		        return OsTheme.Light;

	        var nightModeFlags = AndroidService.Instance.Context.Resources.Configuration.UiMode & UiMode.NightMask;
	        switch (nightModeFlags)
	        {
		        case UiMode.NightNo:
			        return OsTheme.Light;
		        case UiMode.NightYes:
			        return OsTheme.Dark;
		        default:
			        return OsTheme.Light;
	        }
        }

        public ScreenDensity GetScreenDensity()
        {
	        // Any density missing from the table, for example 1.25, yields Ldpi.
	        if (!_densities.TryGetValue(AndroidService.Instance.DisplayMetrics.Density, out var result))
		        result = ScreenDensity.Ldpi;

	        return result;
        }
    }
}
