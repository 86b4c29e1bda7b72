/*
 * Tile base that adds a post type, an optional subtype and an optional creator id to
 * ContentTileSdo.
 */
using System;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Content.Tiles
{
    public class PostSocContentTileSdo : ContentTileSdo
    {
        /// <summary>
        /// The two-argument form chains to the three-argument form with a null subtype, so tiles
        /// built through it leave PostSocSubtype null.
        /// </summary>
        public PostSocContentTileSdo(ContentTypeDiscriminatorSdo type, PostSocTypeSdo postSocType)
            : this(type, postSocType, null)
        {
        }
        public PostSocContentTileSdo(ContentTypeDiscriminatorSdo type, PostSocTypeSdo postSocType, PostSocSubtypeSdo? postSocSubType) : base(type)
        {
            PostSocType = postSocType;
            PostSocSubtype = postSocSubType;
        }

        public PostSocTypeSdo PostSocType { get; set; }
        public PostSocSubtypeSdo? PostSocSubtype { get; set; }
        public Guid? CreatorId { get; set; }
    }
}
