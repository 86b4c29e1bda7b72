/*
 * Makes the same type-based choice as the full-screen gallery but with the inline layouts: image,
 * GIF and video media get separate layouts and view types, and any other type gets the placeholder
 * layout.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Medias
{
    public class GalleryItemTemplateSelector : MvxTemplateSelector<EltariaMediaViewModel>
    {
        /// <summary>
        /// Identity, because the selected view type is already a layout resource id.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(EltariaMediaViewModel media)
        {
            switch (media.Type)
            {
                case EltariaMediaGalleryItemType.Image:
                    return Resource.Layout.image_item_image;
                case EltariaMediaGalleryItemType.Gif:
                    return Resource.Layout.image_item_gif;

                case EltariaMediaGalleryItemType.Video:

                    return Resource.Layout.image_item_video;

                default: return Resource.Layout.item_generic_in_progress;
            }

        }

    }
}
