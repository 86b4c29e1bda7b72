using Eltaria.Mobile.Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using MediaDisplayModeEntrySdo = Eltaria.DataObject.Post.Share.ShareOption.MediasDisplayModeEntrySdo;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class MediaDisplayModeEntrySdoExtensions
    {
        /// <summary>
        /// Returns the first entry of the opposite mode (Embed gives Native, Native gives Embed).
        /// Any other mode, or no match, gives null.
        /// </summary>
        public static MediaDisplayModeEntrySdo GetOtherMode(this MediaDisplayModeEntrySdo mode, List<MediaDisplayModeEntrySdo> otherModes)
        {
            switch (mode.DisplayMode)
            {
                case DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.Embed:
                    return otherModes.Safe().FirstOrDefault(m => m.DisplayMode == DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.Native);

                case DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.Native:
                    return otherModes.Safe().FirstOrDefault(m => m.DisplayMode == DataObject.Post.Share.ShareOption.MediasDisplayModeSdo.Embed);

                default:
                    break;
            }

            return null;
        }
    }
}
