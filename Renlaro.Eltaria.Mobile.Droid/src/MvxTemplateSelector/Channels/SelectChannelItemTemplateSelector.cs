/*
 * Maps each choosable channel in story creation to a layout id that doubles as its RecyclerView
 * view type, so GetItemLayoutId hands it back unchanged; pictured channels get the thematic item,
 * colored channels the sponsored item, and any other type the generic in-progress layout.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Core.ViewModels.Ugc;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Channels
{
    /// <summary>
    /// Channel choices in story creation, chosen by the wrapped channel's type.
    /// </summary>
    public class SelectChannelItemTemplateSelector : MvxTemplateSelector<ChoosableChannelViewModel>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        protected override int SelectItemViewType(ChoosableChannelViewModel choosableChannelViewModel)
        {
            // Channel must be set on the view model; a null Channel throws here.
            switch (choosableChannelViewModel.Channel.Type)
            {
                case ChannelTypeSdo.Pictured:
                    return Resource.Layout.fragment_create_story_tag_thematic_item;

                case ChannelTypeSdo.Colored:
                    return Resource.Layout.fragment_create_story_tag_sponso_item;
            }

            return Resource.Layout.item_generic_in_progress;
        }
    }
}
