/*
 * Post tile whose constructor fixes the type to Match and the post type to match. It adds the
 * match details.
 */
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles
{
    public class MatchContentTileSdo : PostSocContentTileSdo
    {
        public MatchContentTileSdo() : base(ContentTypeDiscriminatorSdo.Match, PostSocTypeSdo.match)
        { }
        public PostSocMatchSdo MatchInfos { get; set; }
    }
}
