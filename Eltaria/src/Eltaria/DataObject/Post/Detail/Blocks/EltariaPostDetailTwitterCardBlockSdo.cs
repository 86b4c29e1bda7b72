/*
 * Twitter card block with the original tweet and its URL, a video source type and URL, and an
 * optional media id and URL; it has no ReadableText override.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailTwitterCardBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailTwitterCardBlockSdo():
        base(EltariaPostDetailBlockTypeSdo.TwitterCard)
    {
    }
        
    public string OriginalTweetUrl { get; set; }
    public string OriginalTweet { get; set; }
    public string VideoSourceType { get; set; }
    public string VideoUrl { get; set; }
    public Guid? MediaId { get; set; }
    public string MediaUrl { get; set; }
}
