/*
 * Bundles what a web-view video player needs: the video URL, its provider, and a parameter list
 * built from the current API session's access token and its expiry. All three are captured once in
 * the constructor, so later token changes are not reflected here.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.Mobile.Common.Attributes;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Client;

namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    [LogThisClass]
    public class EltariaVideoInfosViewModel : MvxNotifyPropertyChanged
    {
        private string _url;
        private EmbedMediaPlayerProviderSdo? _provider;
        private List<Tuple<WebViewHelper.ObjectType, string>> _videoPlayerParams;

        #region Properties

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        public EmbedMediaPlayerProviderSdo? Provider
        {
            get => _provider;
            set => SetProperty(ref _provider, value);
        }

        public List<Tuple<WebViewHelper.ObjectType, string>> VideoPlayerParams
        {
            get => _videoPlayerParams;
            set => SetProperty(ref _videoPlayerParams, value);
        }

        #endregion

        [LogThisMethod]
        public EltariaVideoInfosViewModel(string url, EmbedMediaPlayerProviderSdo? provider)
        {
            Url = url ?? string.Empty;
            Provider = provider;

            // The current payload and its auth token must exist when this runs. The expiry is
            // passed as an ISO 8601 round-trip string through the "o" format.
            VideoPlayerParams =
                WebViewHelper.GetWebViewParams (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AccessToken, EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("o"));
        }
    }
}
