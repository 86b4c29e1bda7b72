/*
 * Image tile for a live event. Its constructor fixes the content type to Live and the post type to
 * live, and it adds the event step and the begin and end dates.
 */
using System;
using Eltaria.DataObject.Content.Tiles.PostSocTiles;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Live;

namespace Eltaria.DataObject.Content.Tiles
{
    public class LiveContentTileSdo : PostSocImageContentTileSdo
    {
        public LiveContentTileSdo() : base(ContentTypeDiscriminatorSdo.Live, PostSocTypeSdo.live)
        { }

        public LiveEventStep Step { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
