/*
 * Base data for a content tile, serialized through the custom item converter named in its
 * attribute. Subclasses pass the content type discriminator to the constructor to fix their kind.
 * Texts starts as an empty texts object rather than null. The remaining fields describe the source
 * post, header, translation state and share button.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.ContentTile;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Content.Tiles
{
    [JsonConverter(typeof(ContentTileSdoItemConverter))]
    public class ContentTileSdo
    {
        /// <summary>
        /// There is no parameterless constructor, so every derived tile must call this constructor
        /// with its discriminator.
        /// </summary>
        public ContentTileSdo(ContentTypeDiscriminatorSdo type)
        {
            Type = type;
        }

        public Guid PostId { get; set; }
        public SocialNetworkNameSdo SocialNetwork { get; set; }
        public ContentTypeDiscriminatorSdo Type { get; set; }
        public string ExternalPostType { get; set; }
        /// <summary>
        /// time and timezone are the same as PostCommonInfos (ex: "2018-02-08T07:35:00Z")
        /// </summary>
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Virtual, so derived tiles may override the property.
        /// </summary>
        public virtual ContentTileTextsSdo Texts { get; set; } = new ContentTileTextsSdo();

        public string HeaderImage { get; set; }

        public string HumanDuration { get; set; }

        public string OriginalCulture { get; set; }
        public string OriginalCultureCode { get; set; }
        public bool IsTranslated { get; set; }
        public bool CanBeTranslated { get; set; }
        public bool IsRightToLeft { get; set; }

        public TileShareButtonInfosSdo ShareButtonInfos { get; set; }
    }
}
