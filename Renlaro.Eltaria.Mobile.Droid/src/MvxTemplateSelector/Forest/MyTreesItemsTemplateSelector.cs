/*
 * Chooses between the blank-item and title layouts for forest list entries by item type, falling
 * back to the placeholder layout; the chosen layout id is also the view type.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.Forest;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Forest
{
    public class MyTreesItemsTemplateSelector : MvxTemplateSelector<ForestItemBaseViewModel>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        protected override int SelectItemViewType(ForestItemBaseViewModel item)
        {
            switch (item.Type)
            {
                // WithTitle items use the blank plant layout, not the title one.
                case ForestItemType.WithTitle:
                    return Resource.Layout.forest_my_plant_blank_item;

                case ForestItemType.Title:
                    return Resource.Layout.forest_my_plant_title_item;
            }

            return Resource.Layout.item_generic_in_progress;
        }
    }
}
