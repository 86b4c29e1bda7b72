/*
 * Shows the current company's user-request page in a web view. Initialize builds the page Uri from
 * the configured web root, the company permalink, the device OS and the UI language. It stores the
 * Uri's string form in Url and builds WebViewParams from the current access token, its expiry and
 * the optional request id passed through Navigation. GoToCreationCommand opens
 * UserRequestCreationViewModel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using MvvmCross.Commands;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Eltaria.Mobile.Core.ViewModels.UserRequest
{
    public class MyUserRequestsViewModel : UserBase<MyUserRequestsViewModel.Navigation>
    {
        private List<Tuple<WebViewHelper.ObjectType, string>> _webViewParams;
        private string _url;
        private Uri _uri;

        public override Task Initialize() => InitializeLogic();

        public IMvxAsyncCommand GoToCreationCommand => new MvxAsyncCommand(DoGoToCreation);

        /// <summary>
        /// These setters assign and raise unconditionally, so each assignment notifies even with an
        /// equal value.
        /// </summary>
        public List<Tuple<WebViewHelper.ObjectType, string>> WebViewParams
        {
            get => _webViewParams;
            set
            {
                _webViewParams = value;
                RaisePropertyChanged(() => WebViewParams);
            }
        }

        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                RaisePropertyChanged(() => Url);
            }
        }

        public Uri Uri
        {
            get => _uri;
            set
            {
                _uri = value;
                RaisePropertyChanged(() => Uri);
            }
        }

        public Navigation Nav { get; set; }

        public class Navigation
        {
            /// <summary>
            /// A null id is allowed and is passed to GetWebViewParams as is.
            /// </summary>
            public Navigation(Guid? id = null) => RequestId = id;

            public Guid? RequestId { get; set; }
        }

        #region Init methods
        protected override void PrepareImpl(Navigation parameter) => Nav = parameter;

        public MyUserRequestsViewModel()
        {
        }

        private Task InitializeLogic()
        {
            // Two-letter ISO code of the UI culture, such as fr for a French UI, sent as the lang
            // query value.
            var l = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            // The path resolves relative to the web root: if the root lacks a trailing slash, its
            // last path segment is replaced rather than kept.
            Uri = new Uri(new Uri(GlobalConfiguration.WebRootUrl),
                $"{EltariaApp.Instance.CurrentCompany.Permalink}/UserRequest/{EltariaApp.Instance.CurrentDevice.Os}?lang={l}");
            Url = Uri.ToString();
            // Nav must already be set by Prepare, which MvvmCross calls before Initialize; the
            // expiry is written in the round-trip o format.
            WebViewParams = WebViewHelper.GetWebViewParams(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AccessToken,
                            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("o"), requestId: Nav.RequestId);

            return Task.CompletedTask;
        }
        #endregion

        private Task DoGoToCreation() => NavigationService.Instance.Navigate<UserRequestCreationViewModel>();
    }
}
