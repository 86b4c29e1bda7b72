/*
 * Block holding several media in an array, with no ReadableText override.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailMultipleMediaBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailMultipleMediaBlockSdo():
        base(EltariaPostDetailBlockTypeSdo.MultipleMedia)
    {
    }

    public DetailMediaSdo[] Medias { get; set; }
}
