namespace Eltaria.DataObject.Media.Embed
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Request to change a hosted video's metadata; Version 2 is the default.
    /// </summary>
    public class ChangeVideoMetasRequestSdo
    {
        public int Version { get; set; } = 2;

        public ChangeVideoMetasRequestSdo()
        {
        }

        public bool CanBeViewedPublicly { get; set; }

        public Guid CopId { get; set; }

        public string VideoId { get; set; }

        public Guid MediaId { get; set; }

        public Guid ConfigId { get; set; }

        public string ContainerId { get; set; }

        /// <summary>
        /// pour la V2
        /// </summary>
        public MediaEmbedEntityTypeSdo EntityType { get; set; }

        /// <summary>
        /// Id de l'entité à laquelle le média est lié.
        /// PostSocId, CollectionId, EventId, etc
        /// </summary>
        public Guid LinkedEntityId { get; set; }

        /// <summary>
        /// Propriétés d'upload récupérées du player
        /// </summary>
        public Dictionary<string, string> UploadContextMetas { get; set; }
    }
}
