/*
 * Records which entity type an embed provider may be used for, with the matching rule chosen by
 * Version: version 0 matches on a post type, version 1 on public visibility. A new instance has
 * Version 0 until it is set, while CurrentVersion reports 1.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System;
    using Eltaria.DataObject.Post;

    public class EmbedProviderUsageContextSdo
    {
        public EmbedProviderUsageContextSdo()
        {
        }

        public int Version { get; set; }

        public static int CurrentVersion()
        {
            return 1;
        }

        public MediaEmbedEntityTypeSdo EntityType { get; set; }

        /// <summary>
        /// Propriétés liées à V0
        /// </summary>
        public PostSocTypeSdo? PostSocType { get; set; }

        /// <summary>
        /// Propriétés liées à V1
        /// </summary>
        public bool? CanBeViewedPublicly { get; set; }

        public string SelectedContainerId { get; set; }

        /// <summary>
        /// Compares the nullable flag directly and ignores Version, so a stored null matches only a
        /// null argument.
        /// </summary>
        public bool AdminEditIsContextFor(MediaEmbedEntityTypeSdo entityType, bool? canBeViewedPublicly)
        {
            return this.EntityType == entityType && this.CanBeViewedPublicly == canBeViewedPublicly;
        }

        public bool CanBeUsedFor(MediaEmbedEntityTypeSdo entityType, PostSocTypeSdo postSocType, bool canBeViewedPublicly)
        {
            // A null stored field never matches; any version other than 0 or 1 throws
            // NotImplementedException.
            return this.Version switch
            {
                0 => this.EntityType == entityType && this.PostSocType.HasValue && this.PostSocType.Value == postSocType,
                1 => this.EntityType == entityType && this.CanBeViewedPublicly.HasValue && this.CanBeViewedPublicly.Value == canBeViewedPublicly,
                _ => throw new NotImplementedException($"Version non gérée: {this.Version}"),
            };
        }

        public bool IsValidContextForV0()
        {
            // Needs a non-empty SelectedContainerId as well as a post type and the Post entity
            // type.
            return this.Version == 0 && this.EntityType == MediaEmbedEntityTypeSdo.Post
                && this.PostSocType.HasValue
                && !string.IsNullOrEmpty(this.SelectedContainerId);
        }
    }
}
