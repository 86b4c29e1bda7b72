/*
 * Switches between the image and carousel media display modes by finding the opposite mode's entry
 * in a supplied list. Any other mode, or a list with no matching entry, yields null.
 */
using Eltaria.Mobile.Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using MediaDisplayModeEntrySdo = Eltaria.DataObject.Post.Share.ShareOption.MediasDisplayModeEntrySdo;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class MediaDisplayModeEntrySdoExtensions
    {
        public static MediaDisplayModeEntrySdo GetOtherMode(this MediaDisplayModeEntrySdo mode, List<MediaDisplayModeEntrySdo> otherModes)
        {
            switch (mode.DisplayMode)
            {
                case DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.IMAGE:
                    // FirstOrDefault picks the first carousel entry when there are several, and
                    // gives null when there is none.
                    return otherModes.Safe().FirstOrDefault(m => m.DisplayMode == DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.CAROUSEL);

                case DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.CAROUSEL:
                    return otherModes.Safe().FirstOrDefault(m => m.DisplayMode == DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.IMAGE);

                // Modes other than IMAGE and CAROUSEL have no counterpart and fall through to the
                // null result.
                default:
                    break;
            }

            return null;
        }
    }
}
