/*
 * Holds upload settings for a main audio embed of a given post type and subtype: the provider, the
 * maximum file weight, the style and a sharing flag.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Media.Embed
{
    public class MobileMainAudioEmbedUploadContextSdo
    {
        /// <summary>
        /// Builds a context with no provider, so upload is disabled, and a MaxFileWeight of zero.
        /// </summary>
        public static MobileMainAudioEmbedUploadContextSdo NoContext(PostSocTypeSdo pst, PostSocSubtypeSdo subType)
        {
            return new MobileMainAudioEmbedUploadContextSdo
            {
                PostSocType = pst,
                PostSocSubType = subType,
                MaxFileWeight = 0,
            };
        }
        public EmbedMediaProviderSdo? EmbedMediaProvider { get; set; }
        /// <summary>
        /// Upload counts as enabled exactly when a provider is set.
        /// </summary>
        public bool IsMediaEmbedUploadEnabled => EmbedMediaProvider != null;
        public long MaxFileWeight { get; set; }
        public MediaStyleSdo? MediaStyle { get; set; }
        public PostSocTypeSdo PostSocType { get; set; }
        public PostSocSubtypeSdo PostSocSubType { get; set; }
        public bool CanBeShared { get; set; }
    }
}
