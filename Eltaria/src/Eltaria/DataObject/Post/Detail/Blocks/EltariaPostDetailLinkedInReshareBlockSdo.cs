/*
 * LinkedIn reshare block; ReadableText joins the link title and description with a space.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailLinkedInReshareBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailLinkedInReshareBlockSdo():
        base(EltariaPostDetailBlockTypeSdo.LinkedInReshare)
    {
    }
        
    public EltariaPostDetailLinkedInSharedContentSdo Reshare { get; set; }

    /// <summary>
    /// Nulls concatenate as empty strings, so a missing reshare yields a single space.
    /// </summary>
    protected override string ReadableText => Reshare?.LinkData?.Title + " " + Reshare?.LinkData?.Description;
}
