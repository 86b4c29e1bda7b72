/*
 * Retweet block; ReadableText is the shared content, or null when Retweet is null.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailRetweetBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailRetweetBlockSdo() :
        base(EltariaPostDetailBlockTypeSdo.Retweet)
    {
    }

    public EltariaPostDetailSharedContentSdo Retweet { get; set; }

    protected override string ReadableText => Retweet?.Content;
}
