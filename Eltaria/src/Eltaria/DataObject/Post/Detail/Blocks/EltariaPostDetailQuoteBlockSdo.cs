/*
 * Quote block typed as Quote; ReadableText returns the quote text.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailQuoteBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailQuoteBlockSdo():
        base(EltariaPostDetailBlockTypeSdo.Quote)
    {
    }

    public string Quote { get; set; }

    protected override string ReadableText => Quote;
}
