/*
 * Video gallery item that adds a playable URL, provider details and a VideoInfos object to the
 * base item. The constructors fill VideoUrl from either an embedded or a native player, while the
 * base sets Url and the thumbnail from the url argument. ConfigureVideoInfos copies VideoUrl and
 * Provider once, so it must be called after both are final.
 */
using Eltaria.DataObject.Media;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common.Attributes;
using Eltaria.Mobile.Common.Helpers;

namespace Eltaria.Mobile.Core.ViewModels.Medias;

[LogThisClass]
public class EltariaMediaVideoViewModel : EltariaMediaViewModel
{
    private string _videoUrl;
    private EmbedMediaPlayerProviderSdo? _provider;
    private EltariaVideoInfosViewModel _videoInfos;
    private bool _shouldDispose;
    private EmbedMediaPlayerFormatSdo _providerFormat;

    #region Properties

    public string VideoUrl
    {
        get => _videoUrl;
        set => SetProperty(ref _videoUrl, value);
    }

    public EmbedMediaPlayerProviderSdo? Provider
    {
        get => _provider;
        set => SetProperty(ref _provider, value);
    }

    public EltariaVideoInfosViewModel VideoInfos
    {
        get => _videoInfos;
        set => SetProperty(ref _videoInfos, value);
    }

    public bool ShouldDispose
    {
        get => _shouldDispose;
        set => SetProperty(ref _shouldDispose, value);
    }

    public EmbedMediaPlayerFormatSdo ProviderFormat
    {
        get => _providerFormat;
        set => SetProperty(ref _providerFormat, value);
    }

    #endregion

    [LogThisMethod]
    public EltariaMediaVideoViewModel()
    {
    }

    [LogThisMethod]
    public EltariaMediaVideoViewModel(MediaGalleryViewModel parent, string url, EmbedMediaPlayerSdo player, MediaSize size)
        : base(parent, EltariaMediaGalleryItemType.Video, url, size)
    {
        // With no player, Provider stays null and the format defaults to OpenWebView. A null
        // Provider also fails the Unknown check below, so VideoUrl ends up null.
        if (player is not null)
        {
            Provider = player.Provider;
            ProviderFormat = player.ProviderFormat;
        }
        else
        {
            ProviderFormat = EmbedMediaPlayerFormatSdo.OpenWebView;
        }

        // For an Unknown provider, a "link" entry in Properties is used instead of EmbedUrl unless
        // that entry is empty; an empty link falls back to EmbedUrl.
        if ((Provider == EmbedMediaPlayerProviderSdo.Unknown) && (player?.Properties?.ContainsKey("link") ?? false))
        {
            player.Properties.TryGetValue("link", out var link);
            VideoUrl = string.IsNullOrEmpty(link) ? player.EmbedUrl : link;
        }
        else
        {
            VideoUrl = player?.EmbedUrl;
        }
    }

    [LogThisMethod]
    public EltariaMediaVideoViewModel(
        MediaGalleryViewModel parent,
        string url,
        NativeMediaPlayerSdo player,
        MediaSize size)
        : base(parent, EltariaMediaGalleryItemType.Video, url, size)
    {
        // Provider and ProviderFormat are not set here, so Provider stays null for any VideoInfos
        // built later.
        VideoUrl = player.EmbedMedia;
    }

    /// <summary>
    /// Calling this again replaces VideoInfos with a new object built from the current values.
    /// </summary>
    public void ConfigureVideoInfos()
    {
        VideoInfos = new EltariaVideoInfosViewModel(VideoUrl, Provider);
    }
}
