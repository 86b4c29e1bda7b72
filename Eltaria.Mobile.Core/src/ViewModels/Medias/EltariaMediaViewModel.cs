/*
 * Common base for gallery items, holding the item type, parent gallery, display URLs and focus
 * state, with change notification. The protected constructor derives two URLs from a string
 * source: Url at the original size and ThumbnaiUrl at the requested size. A non-string source is
 * stored unchanged as Url, and ThumbnaiUrl is then left null.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common.Attributes;
using Eltaria.Mobile.Common.Utilities;

namespace Eltaria.Mobile.Core.ViewModels.Medias;

[LogThisClass]
public abstract class EltariaMediaViewModel : MvxNotifyPropertyChanged, IFocusableCarouselItemViewModel
{
    private MediaGalleryViewModel _parent;
    private EltariaMediaGalleryItemType _type;
    private object _url;
    private object _thumbnailUrl;
    private bool _isFocused;

    #region Properties

    public MediaGalleryViewModel Parent
    {
        get => _parent;
        set => SetProperty(ref _parent, value);
    }

    public EltariaMediaGalleryItemType Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    public object Url
    {
        get => _url;
        set => SetProperty(ref _url, value);
    }

    public object ThumbnaiUrl
    {
        get => _thumbnailUrl;
        set => SetProperty(ref _thumbnailUrl, value);
    }

    public bool IsFocused
    {
        get => _isFocused;
        set => SetProperty(ref _isFocused, value);
    }

    #endregion

    /// <summary>
    /// Leaves all properties at their defaults, so an item created this way has Type at its zero
    /// value and null Url, ThumbnaiUrl and Parent until assigned.
    /// </summary>
    [LogThisMethod]
    protected EltariaMediaViewModel()
    {
    }

    [LogThisMethod]
    protected EltariaMediaViewModel(
        MediaGalleryViewModel parent,
        EltariaMediaGalleryItemType type,
        object url,
        MediaSize size)
    {
        Type = type;
        if (url is string strUrl)
        {
            Url = EltariaMediaHelper.GetMediaUrl(strUrl, MediaSize.Original);
            ThumbnaiUrl = EltariaMediaHelper.GetMediaUrl(strUrl, size);
        }
        else
        {
            Url = url;
        }

        Parent = parent;
    }
}
