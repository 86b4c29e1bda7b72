/*
 * Picks a layout template id for each carousel item. The plain selector returns the single id
 * given to its constructor for every item. The generic subclass casts the item to TItem and passes
 * it to SelectItemTemplateId. Items of any other type arrive there as null.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    public class CarouselTemplateSelectorBase
    {
        private readonly int _itemTemplateId;

        public CarouselTemplateSelectorBase(int itemTemplateId)
        {
            _itemTemplateId = itemTemplateId;
        }

        public virtual int GetItemTemplateId(object item)
        {
            return _itemTemplateId;
        }
    }

    public abstract class CarouselTemplateSelectorBase<TItem> : CarouselTemplateSelectorBase where TItem : class
    {
        protected CarouselTemplateSelectorBase(int itemTemplateId)
            : base(itemTemplateId)
        {
        }

        public override int GetItemTemplateId(object item)
        {
            return SelectItemTemplateId(item as TItem);
        }

        public abstract int SelectItemTemplateId(TItem item);
    }
}
