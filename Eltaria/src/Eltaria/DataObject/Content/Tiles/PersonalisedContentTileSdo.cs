/*
 * Post tile fixed to the PersonalisedTile type and the html post type. It carries only a
 * background color set.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles
{
    public class PersonalisedContentTileSdo : PostSocContentTileSdo
    {
        public PersonalisedContentTileSdo() : base(ContentTypeDiscriminatorSdo.PersonalisedTile, PostSocTypeSdo.html)
        { }
        public PersonalisedTileColorsSdo Colors { get; set; }
    }
}
