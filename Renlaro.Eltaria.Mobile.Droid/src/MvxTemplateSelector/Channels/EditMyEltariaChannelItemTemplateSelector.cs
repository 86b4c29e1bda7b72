/*
 * Selects row layouts for channel items in the edit list: removable variants for customisable and
 * sponso items, a separate layout for preselected ones, and the placeholder layout for any other
 * type.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.Channels;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Channels
{
    public class EditMyEltariaChannelItemTemplateSelector : MvxTemplateSelector<BaseChannelItemViewModel>
    {
        /// <summary>
        /// Returns the view type unchanged because SelectItemViewType already yields a layout
        /// resource id.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        protected override int SelectItemViewType(BaseChannelItemViewModel channelItemViewModel)
        {
            switch (channelItemViewModel.Type)
            {
                case ChannelItemViewModelType.Customisable:
                    return Resource.Layout.add_mediacontainer_item_remove;

                case ChannelItemViewModelType.Sponso:
                    return Resource.Layout.item_channel_sponso_remove;

                case ChannelItemViewModelType.Preselected:
                    return Resource.Layout.item_channel_pre_selected;
            }

            return Resource.Layout.item_generic_in_progress;
        }
    }
}
