/*
 * Converts a media type into its share option type. Only Image, Video and Document have a mapping.
 */
namespace Eltaria.DataObject.Media
{
    using Eltaria.DataObject.Post.Share.ShareOption;
    using System;

    public static class MediaTypeSdoExtensions
    {
        #region Methods

        public static ShareableMediaTypeSdo ToShareableMediaType(this MediaTypeSdo sdo)
        {
            switch (sdo)
            {
                case MediaTypeSdo.Image:
                    return ShareableMediaTypeSdo.Image;

                case MediaTypeSdo.Video:
                    return ShareableMediaTypeSdo.Video;

                case MediaTypeSdo.Document:
                    return ShareableMediaTypeSdo.Document;

                // Any other MediaTypeSdo value throws NotImplementedException. Callers must filter
                // out unsupported types before converting.
                default:
                    throw new NotImplementedException();
            }
        }

        #endregion Methods
    }
}
