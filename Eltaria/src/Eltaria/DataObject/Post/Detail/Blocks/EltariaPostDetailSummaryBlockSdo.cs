/*
 * Summary block typed as Summary; ReadableText returns the summary.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailSummaryBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailSummaryBlockSdo()
        : base(EltariaPostDetailBlockTypeSdo.Summary)
    {
    }

    public string Summary { get; set; }

    protected override string ReadableText => Summary;
}
