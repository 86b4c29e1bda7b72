/*
 * Holds upload settings for a main video embed of a given post type and subtype: the provider, the
 * maximum file weight, the style and a sharing flag.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Media.Embed
{
    public class MobileMainVideoEmbedUploadContextSdo
    {
        /// <summary>
        /// Leaves the provider unset and MaxFileWeight at zero, yet upload still reports enabled,
        /// unlike the audio context.
        /// </summary>
        public static MobileMainVideoEmbedUploadContextSdo NoContext(PostSocTypeSdo pst, PostSocSubtypeSdo subType)
        {
            return new MobileMainVideoEmbedUploadContextSdo
            {
                PostSocType = pst,
                PostSocSubType = subType,
                MaxFileWeight = 0,
            };
        }
        public EmbedMediaProviderSdo? EmbedMediaProvider { get; set; }
        /// <summary>
        /// Always true, whatever EmbedMediaProvider holds.
        /// </summary>
        public bool IsMediaEmbedUploadEnabled => true;
        public long MaxFileWeight { get; set; }
        public MediaStyleSdo? MediaStyle { get; set; }
        public PostSocTypeSdo PostSocType { get; set; }
        public PostSocSubtypeSdo PostSocSubType { get; set; }
        public bool CanBeShared { get; set; }
    }
}
