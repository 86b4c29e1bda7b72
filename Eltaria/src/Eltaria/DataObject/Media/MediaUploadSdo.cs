/*
 * Describes one media item in an upload or publish request: identity, style, storage and media
 * types, URL, order, embed provider state and optional crop or rotate settings. LinkedMedias lets
 * an item carry further items of the same type. MediaShort only mirrors Short.
 */
namespace Eltaria.DataObject.Media
{
    using Eltaria.DataObject.Media.Embed;
    using System;
    using System.Collections.Generic;

    public class MediaUploadSdo
    {
        #region Properties

        public string ContextId { get; set; }

        /// <summary>
        /// A null EmbedMediaState makes this false.
        /// </summary>
        public bool EmbedMediaIsProcessed => EmbedMediaState == MediaEmbedStateSdo.Processed;

        public EmbedMediaProviderSdo? EmbedMediaProvider { get; set; }

        public MediaEmbedStateSdo? EmbedMediaState { get; set; }

        public bool EntityStateIsProcessing { get; set; }

        public IEnumerable<MediaUploadSdo> LinkedMedias { get; set; }

        /// <summary>
        /// Urlname Identifier of a media place into PostSoc content
        /// </summary>
        [Obsolete("Utiliser la variable Short")]
        public string MediaShort => Short;

        public MediaStyleSdo MediaStyle { get; set; }

        /// <summary>
        /// This property has the storage type, while MediaMediaType has the media type.
        /// </summary>
        public StorageTypeSdo MediaType { get; set; }

        public string MediaUrl { get; set; }

        public MediaTypeSdo MediaMediaType { get; set; }

        public Guid MediaId { get; set; }

        /// <summary>
        /// Position of the item among the media of its owning list.
        /// </summary>
        public int Order { get; set; }

        public string Short { get; set; }

        /// <summary>
        ///Media Transformation infos during publish action. Usefull when an image is croped.
        /// </summary>
        public MediaTransformationSdo TransformationInfos { get; set; }

        public string MediaName { get; set; }

        public string MimeType { get; set; }

        #endregion Properties
    }
}
