/*
 * Share option for posting several medias. It carries count bounds, candidate medias and
 * per-network display modes, and its type is fixed.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Share.ShareOption
{
    public class ShareMultipleMediasShareOptionSdo : ShareOptionSdo
    {
        public int MinMedias { get; set; }
        public int MaxMedias { get; set; }

        public List<ShareableMediaSdo> ShareableMedias { get; set; }

        public List<MediasDisplayModeEntrySdo> MediasDisplayModes { get; set; }

        public override ShareOptionTypeSdo ShareOptionType => ShareOptionTypeSdo.ShareMultipleMedias;
    }
}
