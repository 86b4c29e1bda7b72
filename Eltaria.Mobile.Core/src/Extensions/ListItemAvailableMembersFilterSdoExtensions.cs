/*
 * Converts available member filter data objects into list-item view models under one parent,
 * marking each whose value equals the selected filter value.
 */
using Eltaria.Mobile.Core.ViewModels.Members.Filters;
using Eltaria.DataObject.User.MembersDirectory;

namespace Eltaria.Mobile.Core.Extensions;

public static class ListItemAvailableMembersFilterSdoExtensions
{
    public static IEnumerable<MembersListItemFilterViewModel> ToViewModels(
        this IEnumerable<ListItemAvailableMembersFilterSdo> filters,
        MemberListFilterViewModel parent,
        MembersFilterValueSdo selectedFilter)
    {
        // ToList creates the view models once, so enumerating the result again reuses the same
        // instances and their selection state.
        return filters.Select(f => f.ToViewModel(parent, f.Value.Equals(selectedFilter))).ToList();
    }

    public static MembersListItemFilterViewModel ToViewModel(this ListItemAvailableMembersFilterSdo filter, MemberListFilterViewModel parent, bool isSelected)
    {
        return new MembersListItemFilterViewModel(parent, filter, isSelected);
    }

}
