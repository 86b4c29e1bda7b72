/*
 * Selects the setting row layout from the item's type; the layout id is returned as the view type
 * and passed through unchanged by GetItemLayoutId.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Settings
{
    public class SettingItemTemplateSelector : MvxTemplateSelector<SettingBaseItemViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(SettingBaseItemViewModel forItemObject)
        {
            switch (forItemObject.Type)
            {
                case SettingItemType.PushNotification:
                    return Resource.Layout.toggle_item;

                case SettingItemType.Actions: 
                    return Resource.Layout.setting_item_action;

                case SettingItemType.Caption:
                    return Resource.Layout.setting_item_caption;

                // Application version rows reuse the toggle layout that push notification rows
                // use, so both share one view type.
                case SettingItemType.ApplicationVersion:
                    return Resource.Layout.toggle_item;

                // Unlisted setting types show the placeholder layout.
                default:
                    return Resource.Layout.item_generic_in_progress;
            }
        }
    }
}
