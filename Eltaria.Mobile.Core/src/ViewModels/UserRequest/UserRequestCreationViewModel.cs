/*
 * Shows the current company's user-request creation page in a web view, built like the request
 * list page but on the Create path and without a request id. It takes no navigation parameter, so
 * Initialize reads only app-wide state: the configured web root, the company permalink, the device
 * OS, the UI language and the current API token.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.UserRequests;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Eltaria.Mobile.Core.ViewModels.UserRequest
{
    public class UserRequestCreationViewModel : UserBase
    {
        private List<Tuple<WebViewHelper.ObjectType, string>> _webViewParams;
        private string _url;
        private Uri _uri;

        public override Task Initialize() => InitializeLogic();
        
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

        private Task InitializeLogic()
        {
            var l = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            Uri = new Uri(new Uri(GlobalConfiguration.WebRootUrl), $"{EltariaApp.Instance.CurrentCompany.Permalink}/UserRequest/Create/{EltariaApp.Instance.CurrentDevice.Os}?lang={l}");
            // Url is assigned after Uri from its string form, so both describe the same address.
            Url = Uri.ToString();
            // The access token and its expiry, in round-trip o format, are read from the current
            // API payload at initialization; a token renewed later is not picked up here.
            WebViewParams = WebViewHelper.GetWebViewParams(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AccessToken, 
                            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("o"));
            
            return Task.CompletedTask;
        }
    }
}
