/*
 * Maps a local media picker item to its media center type; the video test runs first, so an item
 * passing both tests counts as video, and one passing neither is unknow.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions;

public static class MediaPickerItemExtensions
{
    public static MediaCenterType GetMediaCenterType(this LocalMediaPickerItem media)
    {
        if (media.IsVideo())
        {
            return MediaCenterType.video;
        }

        if (media.IsImage())
        {
            return MediaCenterType.picture;
        }

        return MediaCenterType.unknow;
    }
}
