/*
 * Picks the full-screen gallery page layout for each media item by type, so images, GIFs and
 * videos each get their own view type and recycled views are never reused across them; any other
 * type gets the placeholder.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Medias
{
    public class FullScreenGalleryItemTemplateSelector : MvxTemplateSelector<EltariaMediaViewModel>
    {
        /// <summary>
        /// Layout ids are used directly as view types, so this mapping is the identity.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(EltariaMediaViewModel item)
        {
            switch (item.Type)
            {
                case EltariaMediaGalleryItemType.Image:
                    return Resource.Layout.image_fullscreen_item_image;
                case EltariaMediaGalleryItemType.Gif:
                    return Resource.Layout.image_fullscreen_item_gif;

                case EltariaMediaGalleryItemType.Video:

                    return Resource.Layout.image_fullscreen_item_video;

                default: return Resource.Layout.item_generic_in_progress;
            }
        }
    }
}
