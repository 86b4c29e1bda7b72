using System;
using Android.Webkit;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.ViewModels.Edit;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients
{
    /// <summary>
    /// The web view client of a rich text being edited: a tapped link opens in the browser and
    /// never replaces the text shown in the editor.
    /// </summary>
    public class AdminPostDetailWebViewClient : WebViewClient
    {
        /// <summary>
        /// The editor's view model is taken in the form the block calls it; opening a link needs
        /// nothing of it.
        /// </summary>
        public AdminPostDetailWebViewClient(EditDetailViewModel parent)
        {
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var url = request?.Url?.ToString();
            if (string.IsNullOrEmpty(url))
                return true;

            try
            {
                XService.Instance.WebBrowser.ShowWebPage(url);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            return true;
        }
    }
}
