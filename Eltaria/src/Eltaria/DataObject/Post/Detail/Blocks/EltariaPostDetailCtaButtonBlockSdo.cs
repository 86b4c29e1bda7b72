/*
 * Call-to-action button block, tagged CtaButton; its Text doubles as the block's readable text
 * returned by GetReadableText.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks
{
    public class EltariaPostDetailCtaButtonBlockSdo : EltariaPostDetailBlockSdo
    {
        public string Text { get; set; }
        public string Link { get; set; }
        protected override string ReadableText => Text;

        public EltariaPostDetailCtaButtonBlockSdo() : base(EltariaPostDetailBlockTypeSdo.CtaButton) { }
    }
}
