/*
 * Gallery item for a local video; it passes the caller's openable data to the base as its URL,
 * with the LocalVideo type, and adds no state.
 */
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common.Attributes;

namespace Eltaria.Mobile.Core.ViewModels.Medias;

[LogThisClass]
public class EltariaMediaLocalVideoViewModel : EltariaMediaViewModel
{
    [LogThisMethod]
    public EltariaMediaLocalVideoViewModel()
    {
    }

    [LogThisMethod]
    public EltariaMediaLocalVideoViewModel(
        MediaGalleryViewModel parent,
        object openableData,
        MediaSize size)
        : base(parent, EltariaMediaGalleryItemType.LocalVideo, openableData, size)
    {
    }
}
