/*
 * Post tile fixed to content type Poll, post type poll and subtype poll_quick.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles
{
    public class PollContentTileSdo : PostSocContentTileSdo
    {
        public PollContentTileSdo() : base(ContentTypeDiscriminatorSdo.Poll, PostSocTypeSdo.poll, PostSocSubtypeSdo.poll_quick)
        { }
    }
}
