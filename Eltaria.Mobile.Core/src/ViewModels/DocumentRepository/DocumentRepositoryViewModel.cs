/*
 * Builds the address and parameters a web view needs to show the current company's media library,
 * opened on a chosen folder. The folder id arrives through Navigation and PrepareImpl stores it.
 * Initialize then builds the address from the configured web root, the company permalink, the
 * device OS and the UI language. It also packs the current access token and its expiry for the web
 * view. Both steps read global app and security state, which must already be set when the view
 * model initializes.
 */
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.Client;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.DocumentRepository
{
    public class DocumentRepositoryViewModel : UserBase<DocumentRepositoryViewModel.Navigation>
    {
        public class Navigation
        {
            public Navigation(Guid _folderId)
            {
                FolderId = _folderId;
            }

            public Guid FolderId { get; set; }
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public List<Tuple<WebViewHelper.ObjectType, string>> WebViewParams
        {
            get { return _webViewParams; }
            set { SetProperty(ref _webViewParams, value); }
        }

        public string Url
        {
            get { return _url; }
            set { SetProperty(ref _url, value); }
        }

        public Uri Uri
        {
            get { return _uri; }
            set { SetProperty(ref _uri, value); }
        }
       

        public Guid? FolderId
        {
            get { return _folderId; }
            set { SetProperty(ref _folderId, value); }
        }


        private List<Tuple<WebViewHelper.ObjectType, string>> _webViewParams;
        private string _url;
        private Uri _uri;
        private Guid? _folderId;

        protected override void PrepareImpl(Navigation parameter)
        {
            FolderId = parameter.FolderId;
        }

        
        private Task InitializeLogic()
        {
            // This is the two-letter ISO code of the UI culture, for example "fr" for a French
            // interface.
            var lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // The path has no leading slash, so it resolves relative to the web root. The root's
            // last path segment is kept only if the root ends with a slash; otherwise that segment
            // is replaced.
            Uri = new Uri(new Uri(GlobalConfiguration.WebRootUrl), $"{EltariaApp.Instance.CurrentCompany.Permalink}/front-media-library/{EltariaApp.Instance.CurrentDevice.Os}?lang={lang}");

            Url = Uri.ToString();
            // The "o" format writes the expiry as a round-trip ISO 8601 timestamp. The folder id
            // is passed by name and may be null.
            WebViewParams = WebViewHelper.GetWebViewParams(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AccessToken, EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("o"), FolderId: FolderId);
       
            
            return Task.CompletedTask;
        }
    }
}
