/*
 * Opens the "support my cause" web pages in a web view. PrepareImpl stores the optional
 * navigation. Initialize chooses the page and builds its address from the web root, the company
 * permalink, the device OS and the UI language. It also builds the web view parameters from the
 * current access token and its expiry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.SMC
{
    /// <summary>
    /// The "support my cause" pages in a web view, authenticated with the current access token:
    /// the projects home, one project, or the page of an SMC poll post.
    /// </summary>
    public class SMCViewModel : BaseViewModel<SMCViewModel.SMCNavigation>
    {
        /// <summary>
        /// May be null when the screen is opened without a parameter; Initialize checks for that.
        /// </summary>
        private SMCNavigation _navigation;
        private string _smcUrl;

        public List<Tuple<WebViewHelper.ObjectType, string>> SmcParams { get; private set; }

        public string SmcUrl
        {
            get => _smcUrl;
            set => SetProperty(ref _smcUrl, value);
        }

        public override void ViewAppeared()
        {
            // The bottom navigation is hidden while these pages are shown.
            this.IsBottomNavigationVisible(false);
        }

        protected override void PrepareImpl(SMCNavigation parameter)
        {
            _navigation = parameter;
        }

        /// <summary>
        /// Without a parameter the projects home opens.
        /// </summary>
        public override Task Initialize()
        {
            var path = $"{EltariaApp.Instance.CurrentCompany.Permalink}/Smc";
            if (_navigation?.ProjectId != null && _navigation.ProjectId != Guid.Empty)
            {
                path += $"/Project/{_navigation.ProjectId}";
            }
            else if (_navigation?.PostId != null && _navigation.PostId != Guid.Empty)
            {
                path += $"/Poll/{_navigation.PostId}";
            }

            var lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // The OS and language are appended after the chosen path, as in
            // ".../Smc/Poll/{postId}/iOS?lang=en".
            SmcUrl = new Uri(new Uri(GlobalConfiguration.WebRootUrl), $"{path}/{EltariaApp.Instance.CurrentDevice.Os}?lang={lang}").ToString();
            // The access token and its expiry, in ISO 8601 round-trip format, go to the web view.
            SmcParams = WebViewHelper.GetWebViewParams(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AccessToken,
                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("o"));

            return Task.CompletedTask;
        }

        public class SMCNavigation
        {
            public Guid? PostId { get; set; }

            public Guid? ProjectId { get; set; }
        }
    }
}
