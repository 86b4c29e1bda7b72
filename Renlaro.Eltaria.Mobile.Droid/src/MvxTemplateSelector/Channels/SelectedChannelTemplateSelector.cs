/*
 * Maps each chosen channel in story creation to a layout id used directly as its view type, so
 * GetItemLayoutId returns it unchanged; pictured and colored channels get their own cards.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Core.ViewModels.Ugc;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Channels
{
    /// <summary>
    /// Chosen channels in story creation; only thematic and sponsored channels have a card.
    /// </summary>
    public class SelectedChannelTemplateSelector : MvxTemplateSelector<ChannelSdo>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        protected override int SelectItemViewType(ChannelSdo channel)
        {
            // A null channel throws here, since Type is read without a check.
            switch (channel.Type)
            {
                case ChannelTypeSdo.Pictured:
                    return Resource.Layout.create_story_channel_item;

                case ChannelTypeSdo.Colored:
                    return Resource.Layout.create_story_channel_sponso_item;
            }

            // Any other channel type gets the generic in-progress layout.
            return Resource.Layout.item_generic_in_progress;
        }
    }
}
