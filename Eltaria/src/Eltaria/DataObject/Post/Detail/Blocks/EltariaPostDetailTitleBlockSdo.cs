/*
 * Title block typed as Title; ReadableText returns the title.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailTitleBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailTitleBlockSdo() :
        base(EltariaPostDetailBlockTypeSdo.Title)
    {
    }
        
    public string Title { get; set; }

    protected override string ReadableText => Title;
}
