/*
 * Keeps the app's custom colour theme and splash URL, and builds the CSS used for rendered
 * content. The theme is stored as JSON in preferences. LoadTheme, which the constructor calls,
 * rebuilds state from that string. LoadMobileThemeAsync gets a theme from the cache or the API,
 * and ApplyTheme saves it and pushes its colours to ThemeService, while ClearTheme empties the
 * stored theme and resets the colours. GetDefaultCss reads CSS from the cache or the CDN, caching
 * it for a day. Errors are logged and the code falls back to defaults instead of throwing.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context;
using Newtonsoft.Json;
using Eltaria.DataObject.Company.CopSettings;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Theme;

namespace Eltaria.Mobile.Core.Services.Theme
{
    /// <summary>
    /// singleton
    /// </summary>
    public class CustomThemeService
    {
        /// <summary>
        /// Combined with "DefaultCss" or "MobileTheme" to form the two cache keys this class uses.
        /// </summary>
        const string RootCacheKey = "ThemeService";

        static CustomThemeService _instance;

        public static CustomThemeService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new CustomThemeService();
                    }
                }

                return _instance;
            }
        }

        private static readonly object Instancelock = new object();

        #region Properties

        public string SplashUrl { get; private set; }

        #endregion

        public CustomThemeService()
        {
            ThemeService.Instance.UseDarkMode = PreferencesService.Instance.DarkModeEnabled;
            LoadTheme();
        }

        #region Css

        /// <summary>
        /// The background colour is passed to GetCustomizedCss. Both the cached path and the CDN
        /// path go through FormatCss, so the customized part is appended every time.
        /// </summary>
        public async Task<string> GetDefaultCss(string overridedBackgroundColor = "")
        {
            try
            {
                var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "DefaultCss");
                var retrievedCss = await CacheService.Instance.GetObjectAsync<string>(cacheKey, "GetDefaultCss");
                // A cache hit returns without any network call.
                if (retrievedCss != null)
                    return FormatCss(retrievedCss, overridedBackgroundColor);

                // From CDN
                string css;
                // The client is disposed once the download finishes. The CDN URL depends on the
                // current device's OS.
                using (HttpClient client = CommonHttpClientBuilder.CreateClient())
                {
                    css = await client.GetStringAsync(ImageCdnService.Instance.GetDefaultCssUrl(EltariaApp.Instance.CurrentDevice.Os));
                }

                // Only non-empty CSS is cached, so an empty download is not kept for a day and is
                // fetched again next time.
                if (!string.IsNullOrEmpty(css))
                    await CacheService.Instance.StoreObjectAsync(css, cacheKey, CacheDurationInMn.Day, "GetDefaultCss");

                return FormatCss(css, overridedBackgroundColor);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("Error - GetDefaultCss", ex);
                // On any error, the empty arguments force the embedded platform CSS followed by
                // customized CSS with no background override.
                return FormatCss("", "");
            }
        }

        string FormatCss(string serverCss, string backGroundColor)
        {
            // Blank CSS from the server is replaced by the embedded default: Android CSS on Droid
            // devices and iOS CSS on all others.
            if (string.IsNullOrWhiteSpace(serverCss))
            {
                //Fallback to embedded app default css
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                    serverCss = ThemeService.Instance.GetAndroidDefaultCss();
                else
                    serverCss = ThemeService.Instance.GetIosDefaultCss();
            }

            // The customized rules come after the base CSS, so at equal specificity they win under
            // normal CSS cascade rules.
            return serverCss + ThemeService.Instance.GetCustomizedCss(backGroundColor);
        }

        #endregion

        public void LoadTheme()
        {
            ThemeService.Instance.UseDarkMode = PreferencesService.Instance.DarkModeEnabled;
            try
            {
                var themeFromPreferences = PreferencesService.Instance.CustomTheme;

                MobileThemeSettingsSdo currentTheme;

                // The stored theme is used only when a user profile is loaded. Otherwise a theme
                // with empty colours goes through the same IsCustom check.
                if (themeFromPreferences.IsNotNullOrWhiteSpace() && EltariaApp.Instance.CurrentUserProfile != null)
                {
                    currentTheme = JsonConvert.DeserializeObject<MobileThemeSettingsSdo>(themeFromPreferences);
                }
                else
                {
                    currentTheme = new MobileThemeSettingsSdo()
                    {
                        Colors = new Eltaria.DataObject.Mobile.MobileCustomColors()
                    };
                }

                // A non-custom theme clears both the stored preference and the colour overrides.
                if (currentTheme.IsCustom)
                {
                    SplashUrl = currentTheme.SplashUrl;
                    ThemeService.Instance.OverrideColors(currentTheme.Colors);
                }
                else
                {
                    ClearTheme();
                }
            }
            catch (Exception e)
            {
                // Bad JSON or any other failure is logged and the default colours are restored.
                AppLogger.Instance.TrackException(e);
                ClearTheme();
            }
        }

        /// <summary>
        /// Saves the theme as JSON and applies its colours. Unlike LoadTheme, it does not set
        /// SplashUrl.
        /// </summary>
        void ApplyTheme(MobileThemeSettingsSdo theme)
        {
            try
            {
                if (theme != null && theme.IsCustom)
                {
                    PreferencesService.Instance.CustomTheme = JsonConvert.SerializeObject(theme);
                    ThemeService.Instance.OverrideColors(theme.Colors);
                }
                else
                {
                    // A null or non-custom theme empties the stored preference before clearing.
                    PreferencesService.Instance.CustomTheme = string.Empty;
                    ClearTheme();
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                ClearTheme();
            }
        }

        /// <summary>
        /// Only the preference write sits inside the try, so the colours and splash URL are still
        /// reset if that write throws.
        /// </summary>
        public void ClearTheme()
        {
            try
            {
                PreferencesService.Instance.CustomTheme = string.Empty;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            ThemeService.Instance.ResetColors();
            SplashUrl = "";

            AppLogger.Instance.DebugLog("ClearTheme OK");
        }


        public async Task LoadMobileThemeAsync(bool forceRefresh)
        {
            try
            {
                var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "MobileTheme");

                // forceRefresh skips the cache and always calls the API.
                if (!forceRefresh)
                {
                    var currentTheme = await CacheService.Instance.GetObjectAsync<CurrentMobileThemeResponse>(cacheKey, "LoadMobileThemeAsync");
                    if (currentTheme != null)
                    {
                        ApplyTheme(currentTheme.Theme);

                        return;
                    }
                }

                // from API
                var serverResponse = await WebApiHttpClient.Instance.GetAsync<CurrentMobileThemeResponse>("/Users/currentMobileTheme");
                // An unsuccessful or null response leaves the current theme as it is and caches
                // nothing.
                if (serverResponse != null && serverResponse.Success)
                {
                    await CacheService.Instance.StoreObjectAsync(serverResponse, cacheKey, CacheDurationInMn.Day, "LoadMobileThemeAsync");
                    ApplyTheme(serverResponse.Theme);
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException("Error - GetCurrentMobileThemeAsync", e);

                // Apply default theme 
                var theme = new MobileThemeSettingsSdo()
                {
                    Colors = new Eltaria.DataObject.Mobile.MobileCustomColors()
                };
                // On error, a theme with empty colours is passed to ApplyTheme, which then saves
                // or clears it according to IsCustom.
                ApplyTheme(theme);
            }
        }
    }
}
