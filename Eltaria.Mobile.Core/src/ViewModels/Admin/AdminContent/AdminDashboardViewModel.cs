/*
 * Builds, once at construction, the analytics page address for the current company and device
 * platform, with the UI language as a query value. It also builds the token parameters the web
 * view is started with.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Core.ViewModels.Base;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    /// <summary>
    /// The administrator's statistics: the company's analytics web page, started with the user's
    /// access token and its expiry once loaded.
    /// </summary>
    public class AdminDashboardViewModel : BaseViewModel
    {
        public AdminDashboardViewModel()
        {
            var lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // The relative path is resolved against the configured web root by System.Uri rules,
            // so a root without a trailing slash loses its last path segment.
            DashboardUrl = new Uri(new Uri(GlobalConfiguration.WebRootUrl),
                $"{EltariaApp.Instance.CurrentCompany.Permalink}/Analytics/{EltariaApp.Instance.CurrentDevice.Os}?lang={lang}").ToString();

            var token = EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken;
            // Access token first, then its expiry in round-trip ISO 8601 form; with no token, both
            // entries are null.
            Params = new List<string> { token?.AccessToken, token?.Expires.ToString("o") };
        }

        public string DashboardUrl { get; }

        public List<string> Params { get; }
    }
}
