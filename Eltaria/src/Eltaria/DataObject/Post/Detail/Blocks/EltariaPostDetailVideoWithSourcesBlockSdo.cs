/*
 * Video block storing a source type and URL, without a ReadableText override.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks;

public class EltariaPostDetailVideoWithSourcesBlockSdo : EltariaPostDetailBlockSdo
{
    public EltariaPostDetailVideoWithSourcesBlockSdo():
        base(EltariaPostDetailBlockTypeSdo.VideoWithSources)
    {
    }
        
    public string VideoSourceType { get; set; }
    public string Url { get; set; }
}
