using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Media.MediaAccess;

namespace Eltaria.DataObject.Post.Share.ShareOption
{
    /// <summary>
    /// A media the user may select for a share, either hosted on the platform (Short) or external
    /// (ExternalMediaUrl).
    /// </summary>
    public class ShareableMediaSdo
    {
        /// <summary>
        /// Use to associate shared medias with media configs
        /// </summary>
        public string Key => (this.Short + "_" + this.ExternalMediaUrl).SdoGetMd5Hash();

        // Useful to preserve same medias order if user come back to Share Detail to edit medias config
        public int Order { get; set; }

        /// <summary>
        /// Used to find media in PostSoc to build share contents
        /// /!\ Handle only medias on Eltaria platform. Could be a video or an image.
        /// /!\ Doesn't not support field 'Url'/'ExternalMediaUrl' and will render the media hidden and not shared at all from the share contents
        /// </summary>
        public string Short { get; set; }

        /// <summary>
        /// Used to provide shared media from another source ex.: tile media or URL media
        /// </summary>
        public string ExternalMediaUrl { get; set; }

        /// <summary>
        /// Video when built from a main video, otherwise picture.
        /// </summary>
        public ShareableMediaTypeSdo ShareableMediaType { get; set; }

        public bool Selected { get; set; }

        /// <summary>
        /// External only when Short is blank and ExternalMediaUrl is set.
        /// </summary>
        public bool IsExternalMedia()
        {
            return string.IsNullOrWhiteSpace(this.Short) && !string.IsNullOrWhiteSpace(this.ExternalMediaUrl);
        }

        /// <summary>
        /// Equality over type, origin, Short, URL and Key. GetHashCode is not overridden, so
        /// hash-based collections fall back to reference equality.
        /// </summary>
        public override bool Equals(object o)
        {
            var other = o as ShareableMediaSdo;
            if (other == null) return false;

            return other.ShareableMediaType == this.ShareableMediaType
                   && other.IsExternalMedia() == this.IsExternalMedia()
                   && other.Short == this.Short
                   && other.ExternalMediaUrl == this.ExternalMediaUrl
                   && other.Key == this.Key;
        }

        public ShareableMediaSdo() { }

        /// <summary>
        /// Copies order, short and external URL from a chained media.
        /// </summary>
        public ShareableMediaSdo(ChainedMediaModelSdo chainedMedia)
        {
            Order = chainedMedia.Order;
            Short = chainedMedia.Short;
            ShareableMediaType = chainedMedia.IsMainVideo() ? ShareableMediaTypeSdo.Video : ShareableMediaTypeSdo.Image;
            ExternalMediaUrl = chainedMedia.ExternalDisplayUrl;
        }

        /// <summary>
        /// Carries back only Order and Short. The external URL and the media type are not kept.
        /// </summary>
        public ChainedMediaModelSdo ToChainedMediaModelSdo()
        {
            return new ChainedMediaModelSdo
            {
                Order = this.Order,
                Short = this.Short
            };
        }
    }
}
