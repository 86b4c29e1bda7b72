/*
 * Event data carrying the chosen media, whether images were cut, and the source view-model type.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.CrossPlugins.Image
{
    public class MediasChosenFromGalleryEventArgs : EventArgs
    {
        public IEnumerable<MediaInfos> MediasInfos { get; set; }

        public bool ImagesWereCut { get; set; }

        public Type ViewModelSourceType { get; set; }
    }
}
