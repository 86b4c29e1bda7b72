/*
 * Chooses the trending carousel row layout from the post's PostSocType. Marketplace and
 * MarketplaceRW posts get their own whats-up rows, and every other post gets the plain trending
 * row.
 */
using Renlaro.Eltaria.Mobile.Droid.R;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

namespace Renlaro.Eltaria.Mobile.Droid.CarouselItemTemplateSelector
{
    public class TrendingPostsCarouselItemTemplateSelector : CarouselTemplateSelectorBase<TrendingPostViewModel>
    {
        public TrendingPostsCarouselItemTemplateSelector(int itemTemplateId)
            : base(itemTemplateId)
        {
        }

        public override int SelectItemTemplateId(TrendingPostViewModel item)
        {

            // PostSocType is nullable. A null type matches neither marketplace value and ends at
            // the trending row.
            if (item.Post.PostSocType != null && item.Post.PostSocType == global::Eltaria.DataObject.Post.PostSocTypeSdo.Marketplace)
            {
                return Resource.Layout.row_market_whatsup;
            }

            if (item.Post.PostSocType != null && item.Post.PostSocType == global::Eltaria.DataObject.Post.PostSocTypeSdo.MarketplaceRW)
            {
                return Resource.Layout.row_market_rw_whatsup;
            }
            return Resource.Layout.row_trending;
        }
    }
}
