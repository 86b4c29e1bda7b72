/*
 * Selects the row layout for channel items on the channel-change screen from the item's type:
 * customisable, sponso and preselected items each have their own layout, and any other type gets
 * the placeholder layout. The layout id doubles as view type, so GetItemLayoutId returns it
 * unchanged.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.Channels;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Channels
{
    public class ChangeChannelItemTemplateSelector : MvxTemplateSelector<BaseChannelItemViewModel>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        protected override int SelectItemViewType(BaseChannelItemViewModel channelItemViewModel)
        {
            switch (channelItemViewModel.Type)
            {
                case ChannelItemViewModelType.Customisable:
                    return Resource.Layout.add_mediacontainer_item_customizable;

                case ChannelItemViewModelType.Sponso:
                    return Resource.Layout.item_channel_sponso;

                case ChannelItemViewModelType.Preselected:
                    return Resource.Layout.preselected_tag_notification_item;
            }

            return Resource.Layout.item_generic_in_progress;
        }
    }
}
