/*
 * Turns a media display mode entry into a localized full label from the Share resources, chosen by
 * the entry's display mode, and returns an empty string when no check matches.
 */
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions;

public static class MediaDisplayModeEntrySdoExtensions
{
    public static string GetSwitchModeFullLabel(this MediasDisplayModeEntrySdo mode)
    {
        if (mode.DisplayMode == MediasDisplayModeSdo.CAROUSEL)
        {
            return Share.TxtDisplayModeCarouselFullLabel;
        }

        if (mode.DisplayMode == MediasDisplayModeSdo.CAROUSEL)
        {
            return Share.TxtDisplayModeAlbumFullLabel;
        }

        return string.Empty;
    }
}
