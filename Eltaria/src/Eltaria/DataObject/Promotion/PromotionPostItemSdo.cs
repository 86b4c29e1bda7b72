/*
 * A promotion item that carries a post; the constructor fixes its type to Post.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Promotion
{
    public class PromotionPostItemSdo : PromotionItemSdo
    {
        public PromotionPostItemSdo() : base(PromotionItemTypeSdo.Post)
        {
        }
        public EltariaPostSdo Post { get; set; }
    }
}
