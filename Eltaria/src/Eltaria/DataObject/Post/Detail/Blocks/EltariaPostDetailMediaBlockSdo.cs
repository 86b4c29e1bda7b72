/*
 * Single media block referenced by MediaId and Short, with no ReadableText override.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailMediaBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailMediaBlockSdo():
        base(EltariaPostDetailBlockTypeSdo.Media)
    {
    }

    /// <summary>
    /// Obsolete; its message points to Short for sizing images.
    /// </summary>
    [Obsolete("Utiliser le short pour générer l'image à la taille souhaitée")]
    public string Url { get; set; }
    public Guid MediaId { get; set; }
    public string Short { get; set; }
}
