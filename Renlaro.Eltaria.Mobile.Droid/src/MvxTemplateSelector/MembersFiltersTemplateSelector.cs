/*
 * Picks a layout for each member directory filter from its filter type. That layout id is used as
 * the view type, so GetItemLayoutId returns it unchanged when inflating.
 */
using System;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Core.ViewModels.Members.Filters;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    public class MembersFiltersTemplateSelector : MvxTemplateSelector<MemberFilterViewModel>
    {
        /// <summary>
        /// The view type is the layout id.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            // This only works because every value SelectItemViewType returns is already a layout
            // resource id.
            return fromViewType;
        }

        protected override int SelectItemViewType(MemberFilterViewModel forItemObject)
        {
            // Only simple and switch filters are supported; any other type throws.
            switch (forItemObject.Type)
            {
                case AvailableMembersFilterTypeSdo.List:
                    // List filters get the plain entry layout.
                    return Resource.Layout.item_member_filter_entry;
                case AvailableMembersFilterTypeSdo.Boolean:
                    // Boolean filters get the entry layout with a switch.
                    return Resource.Layout.item_member_filter_entry_switch;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
