/*
 * Rich text block typed as RichText; ReadableText returns Text as stored.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailRichTextBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailRichTextBlockSdo():
        base(EltariaPostDetailBlockTypeSdo.RichText)
    {
    }
        
    public string Text { get; set; }

    protected override string ReadableText => Text;
}
