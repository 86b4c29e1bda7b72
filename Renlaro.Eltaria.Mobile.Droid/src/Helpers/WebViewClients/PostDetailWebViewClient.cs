using System;
using Android.Webkit;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients
{
    /// <summary>
    /// The web view client of a post's rich text: a tapped link never navigates the block itself.
    /// A post link opens that post, any other link opens in the browser, and the post detail is
    /// told not to close when the user comes back, as it does for the post's own link.
    /// </summary>
    public class PostDetailWebViewClient : WebViewClient
    {
        private readonly PostDetailV2ViewModel _parent;

        public PostDetailWebViewClient(PostDetailV2ViewModel parent)
        {
            _parent = parent;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var url = request?.Url?.ToString();
            if (string.IsNullOrEmpty(url))
                return true;

            if (_parent != null)
                _parent.ShouldCloseViewModel = false;

            if (ExternalActivationUtils.GetActivationType(url) == ExternalActivationUtils.ActivationType.ViewPost)
            {
                _ = System.Threading.Tasks.Task.Run(async () =>
                {
                    var infos = await ExternalActivationUtils.GetViewPostInfos(url);
                    if (infos != null)
                    {
                        EltariaMvxMessenger.Instance.Publish(new ViewPostMessage(this, infos));
                    }
                });
                return true;
            }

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
