/*
 * Builds the list-level state for a media gallery preview: a collection of item view models, the
 * first item as the main one, a "+N" badge for the items after it, and the image URL for the main
 * slot. The three constructors differ only in how they turn the incoming gallery items and
 * optional players into item view models. Each then runs the same steps, deriving RemainingCount,
 * RemainingCountLabel, MainEltariaMediaViewModel and MainImageUrl from Medias. GetImageUrl falls
 * back from the main item's URL to the caller's default URL.
 */
using MvvmCross.ViewModels;
using System.Collections.ObjectModel;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.Mobile.Common.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;

namespace Eltaria.Mobile.Core.ViewModels.Medias;

[LogThisClass]
public class EltariaMediaListViewModel : MvxNotifyPropertyChanged
{
    private ObservableCollection<EltariaMediaViewModel> _medias;
    private int _remainingCount;
    private string _remainingCountLabel;
    private EltariaMediaViewModel _mainEltariaMediaViewModel;
    private MediaSize _size;
    private SizeType _androidFontSize;
    private string _mainImageUrl;

    #region Properties

    public ObservableCollection<EltariaMediaViewModel> Medias
    {
        get => _medias;
        set => SetProperty(ref _medias, value);
    }

    public int RemainingCount
    {
        get => _remainingCount;
        set => SetProperty(ref _remainingCount, value);
    }

    public string RemainingCountLabel
    {
        get => _remainingCountLabel;
        set => SetProperty(ref _remainingCountLabel, value);
    }

    public EltariaMediaViewModel MainEltariaMediaViewModel
    {
        get => _mainEltariaMediaViewModel;
        set => SetProperty(ref _mainEltariaMediaViewModel, value);
    }

    public MediaSize Size
    {
        get => _size;
        set => SetProperty(ref _size, value);
    }

    public SizeType AndroidFontSize
    {
        get => _androidFontSize;
        set => SetProperty(ref _androidFontSize, value);
    }

    public string MainImageUrl
    {
        get => _mainImageUrl;
        set => SetProperty(ref _mainImageUrl, value);
    }

    #endregion

    [LogThisMethod]
    public EltariaMediaListViewModel(IEnumerable<MediaGalleryItemSdo> medias, string defaultUrl, MediaSize size)
    {
        Medias = new ObservableCollection<EltariaMediaViewModel>(medias.Safe().ToMediaImageViewModels(size));
        // The main item is left out of the badge. With 4 items, RemainingCount is 3 and the label
        // is "+3". With 1 item, both are 0 and empty. With no items the count is -1, which the
        // next line clamps to 0.
        RemainingCount = Medias.Safe().Count - 1;
        RemainingCount = RemainingCount < 0 ? 0 : RemainingCount;
        RemainingCountLabel = RemainingCount > 0 ? $"+{RemainingCount}" : string.Empty;
        var mainEltariaMediaViewModel = Medias.Safe().FirstOrDefault();
        MainImageUrl = GetImageUrl(mainEltariaMediaViewModel, defaultUrl);
        MainEltariaMediaViewModel = mainEltariaMediaViewModel;
        Size = size;
    }

    [LogThisMethod]
    public EltariaMediaListViewModel(
        IEnumerable<MediaGalleryItemSdo> medias,
        List<EmbedMediaPlayerSdo> embeddedMediaPlayers,
        string defaultUrl,
        MediaSize size)
    {
        var mediaVm = new List<EltariaMediaViewModel>();
        // Reuses medias when it is already a list and otherwise materialises it once; a null
        // sequence becomes an empty list, so the filters below need no null checks.
        var sdoMedias = medias as IList<MediaGalleryItemSdo> ?? medias?.ToList() ?? new List<MediaGalleryItemSdo>();
        // Only the first video item is used. When one exists, it leads the list, paired with the
        // first embedded player, which may be null. It is followed by every image item, so any
        // further video items are dropped.
        var video = sdoMedias.Safe().OfType<MediaGalleryVideoItemSdo>().FirstOrDefault();
        var mediaPlayer = embeddedMediaPlayers.Safe().FirstOrDefault();
        if (video is not null)
        {
            var firstVideoVm = video.ToMediaVideoViewModel(mediaPlayer, size) as EltariaMediaViewModel;
            mediaVm.Add(firstVideoVm);
            mediaVm.AddRange(sdoMedias.OfType<MediaGalleryImageItemSdo>().ToMediaImageViewModels(size));
        }
        else
        {
            // With no video item, a single image plus an available player is shown as a video,
            // with the image as thumbnail and the player's embed URL and provider. Any other
            // input, including several images, yields image items only.
            if ((medias?.Count() == 1) && (medias?.FirstOrDefault() is MediaGalleryImageItemSdo image) &&
                mediaPlayer is not null)
            {
                // This item is built with the parameterless constructor, so Url and Parent stay
                // unset. GetImageUrl then finds no string Url, and MainImageUrl falls back to
                // defaultUrl.
                EltariaMediaVideoViewModel videoVm = new()
                {
                    ThumbnaiUrl = image?.Image?.Url,
                    VideoUrl = mediaPlayer.EmbedUrl,
                    Type = EltariaMediaGalleryItemType.Video,
                    Provider = mediaPlayer.Provider
                };
                // Must run after the initializer, because it copies VideoUrl and Provider into
                // VideoInfos at the moment it is called.
                videoVm.ConfigureVideoInfos();
                mediaVm.Add(videoVm);
            }
            else
            {
                mediaVm.AddRange(sdoMedias.OfType<MediaGalleryImageItemSdo>().ToMediaImageViewModels(size));
            }
        }

        Medias = new ObservableCollection<EltariaMediaViewModel>(mediaVm);
        RemainingCount = Medias.Safe().Count - 1;
        RemainingCount = RemainingCount < 0 ? 0 : RemainingCount;
        RemainingCountLabel = RemainingCount > 0 ? $"+{RemainingCount}" : string.Empty;
        var mainEltariaMediaViewModel = Medias.Safe().FirstOrDefault();
        MainImageUrl = GetImageUrl(mainEltariaMediaViewModel, defaultUrl);
        MainEltariaMediaViewModel = mainEltariaMediaViewModel;
        Size = size;
    }

    [LogThisMethod]
    public EltariaMediaListViewModel(
        IEnumerable<MediaGalleryItemSdo> medias,
        List<NativeMediaPlayerSdo> nativeMediaPlayers,
        string defaultUrl,
        MediaSize size)
    {
        var mediaVm = new List<EltariaMediaViewModel>();
        var sdoMedias = medias as IList<MediaGalleryItemSdo> ?? medias?.ToList() ?? new List<MediaGalleryItemSdo>();
        var video = sdoMedias.Safe().OfType<MediaGalleryVideoItemSdo>().FirstOrDefault();
        var mediaPlayer = nativeMediaPlayers.Safe().FirstOrDefault();
        if (video is not null)
        {
            var firstVideoVm = video.ToMediaVideoViewModel(mediaPlayer, size) as EltariaMediaViewModel;
            mediaVm.Add(firstVideoVm);
            mediaVm.AddRange(sdoMedias.OfType<MediaGalleryImageItemSdo>().ToMediaImageViewModels(size));
        }
        else
        {
            if ((medias?.Count() == 1) && (medias?.FirstOrDefault() is MediaGalleryImageItemSdo image) &&
                mediaPlayer is not null)
            {
                // Native players supply no provider, so Provider stays null and VideoInfos
                // receives null for it; the video URL comes from EmbedMedia.
                EltariaMediaVideoViewModel videoVm = new EltariaMediaVideoViewModel
                {
                    ThumbnaiUrl = image?.Image.Url,
                    VideoUrl = mediaPlayer.EmbedMedia,
                    Type = EltariaMediaGalleryItemType.Video
                };
                videoVm.ConfigureVideoInfos();
                mediaVm.Add(videoVm);
            }
            else
            {
                mediaVm.AddRange(sdoMedias.OfType<MediaGalleryImageItemSdo>().ToMediaImageViewModels(size));
            }
        }

        Medias = new ObservableCollection<EltariaMediaViewModel>(mediaVm);
        RemainingCount = Medias.Safe().Count - 1;
        RemainingCount = RemainingCount < 0 ? 0 : RemainingCount;
        RemainingCountLabel = RemainingCount > 0 ? $"+{RemainingCount}" : string.Empty;
        var mainEltariaMediaViewModel = Medias.Safe().FirstOrDefault();
        MainImageUrl = GetImageUrl(mainEltariaMediaViewModel, defaultUrl);
        MainEltariaMediaViewModel = mainEltariaMediaViewModel;
        Size = size;
    }

    /// <summary>
    /// Returns the item's Url when it is a non-empty string, otherwise defaultUrl when that has
    /// non-whitespace content, otherwise an empty string. A null item or a non-string Url, such as
    /// raw local-video data, goes straight to the default. The item URL is checked only for
    /// emptiness, so a whitespace-only Url is returned as is. For example, Url "" with defaultUrl "
    /// " gives string.Empty.
    /// </summary>
    private string GetImageUrl(EltariaMediaViewModel media, string defaultUrl)
    {
        if ((media is not null) && (media.Url is string url))
        {
            if (url.IsNotNullOrEmpty())
            {
                return url;
            }

            if (defaultUrl.IsNotNullOrWhiteSpace())
            {
                return defaultUrl;
            }

            return string.Empty;
        }

        if (defaultUrl.IsNotNullOrWhiteSpace())
        {
            return defaultUrl;
        }

        return string.Empty;
    }

    #region Class

    /// <summary>
    /// None of the constructors set AndroidFontSize, so it starts at MyContent, the zero value.
    /// </summary>
    public enum SizeType
    {
        MyContent,
        Wall,
        List,
    }

    #endregion
}
