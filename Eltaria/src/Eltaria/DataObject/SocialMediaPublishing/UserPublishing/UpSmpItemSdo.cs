/*
 * User publishing item whose EntityType always reads as UserPublishing, and which adds link
 * preview data and a comment.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.SocialMediaPublishing.UserPublishing
{
    public class UpSmpItemSdo : SmpItemSdo
    {
        public UpSmpItemSdo()
        {
        }

        public override SmpEntityTypeSdo EntityType => SmpEntityTypeSdo.UserPublishing;
        public SmpLinkDataSdo LinkData { get; set; }
        public string Comment { get; set; }
    }
}
