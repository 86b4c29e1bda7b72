/*
 * Idea block; the constructor fixes its type to Idea, and ReadableText returns the idea text.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailIdeaBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailIdeaBlockSdo():
        base(EltariaPostDetailBlockTypeSdo.Idea)
    {
    }

    public string Idea { get; set; }

    protected override string ReadableText => Idea;
}
