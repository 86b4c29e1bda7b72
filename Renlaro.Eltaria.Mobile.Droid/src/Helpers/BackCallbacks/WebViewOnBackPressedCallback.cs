using Android.Webkit;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebChromeClients;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks
{
    /// <summary>
    /// Back goes back in the web page's history while it has one, then closes the screen. The
    /// page's clients are held with it and dropped on OnDestroy.
    /// </summary>
    public class WebViewOnBackPressedCallback : BaseViewModelCloseBackPressedCallback
    {
        private BaseWebViewClient _webViewClient;
        private BaseWebChromeClient _webChromeClient;
        private WebView _webView;

        public WebViewOnBackPressedCallback(BaseViewModel vm, BaseWebViewClient webViewClient, BaseWebChromeClient webChromeClient, WebView webView) : base(vm)
        {
            _webViewClient = webViewClient;
            _webChromeClient = webChromeClient;
            _webView = webView;
        }

        public override void HandleOnBackPressed()
        {
            if (_webView != null && _webView.CanGoBack())
            {
                _webView.GoBack();
                return;
            }

            base.HandleOnBackPressed();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _webViewClient = null;
            _webChromeClient = null;
            _webView = null;
        }
    }
}
