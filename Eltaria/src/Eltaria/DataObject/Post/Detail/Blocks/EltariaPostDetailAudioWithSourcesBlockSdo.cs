/*
 * Audio block of a post detail; its constructor fixes the block type to AudioWithSources, which
 * the block JSON converter reads to build this class.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks
{
    public class EltariaPostDetailAudioWithSourcesBlockSdo : EltariaPostDetailBlockSdo
    {
        public string VideoSourceType { get; set; }
        public string IframeUrl { get; set; }
        public string AudioFileUrl { get; set; }
        public EltariaPostDetailAudioWithSourcesBlockSdo() : base(EltariaPostDetailBlockTypeSdo.AudioWithSources) { }
    }
}
