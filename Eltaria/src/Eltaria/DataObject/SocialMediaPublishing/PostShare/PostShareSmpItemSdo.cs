/*
 * Publishing item whose EntityType always reads as PostShare, whatever value is assigned.
 */
namespace Eltaria.DataObject.SocialMediaPublishing.PostShare
{
    public class PostShareSmpItemSdo: SmpItemSdo
    {
        public PostShareSmpItemSdo()
        {
        }

        public override SmpEntityTypeSdo EntityType => SmpEntityTypeSdo.PostShare;
    }
}
