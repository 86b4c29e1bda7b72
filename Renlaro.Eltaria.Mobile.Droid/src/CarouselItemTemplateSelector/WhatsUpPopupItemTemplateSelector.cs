/*
 * Chooses the row layout for each whats-up popup item from its Type. The layout resource id itself
 * serves as the recycler view type.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Widget;

using MvvmCross.Binding.Bindings;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

using Renlaro.Eltaria.Mobile.Droid.R;

using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

namespace Renlaro.Eltaria.Mobile.Droid.CarouselItemTemplateSelector
{
    class WhatsUpPopupItemTemplateSelector : MvxTemplateSelector<WhatsUpItemViewModel>
    {
        /// <summary>
        /// View type and layout id are the same number, so no mapping is needed: an Idea item gets
        /// view type row_idea_whatsup, which is inflated directly.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(WhatsUpItemViewModel item)
        {
            switch(item.Type)
            {
                case WhatsUpType.Idea:
                    return Resource.Layout.row_idea_whatsup;
                case WhatsUpType.Triviabout:
                    return Resource.Layout.row_triviabout_whatsup;
                // Any type other than Idea and Triviabout uses the event row.
                default:
                    return Resource.Layout.row_event_whatsup;
            }
        }
    }
}
