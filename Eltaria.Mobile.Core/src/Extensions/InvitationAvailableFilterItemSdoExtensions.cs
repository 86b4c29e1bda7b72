/*
 * Maps available invitation filter items to list-item view models that share one parent filter
 * view model. Each item's selected flag is computed from the currently selected filter value.
 */
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.Core.ViewModels.Invitations.Filters;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Core.Extensions;

public static class InvitationAvailableFilterItemSdoExtensions
{
    public static IEnumerable<InvitationListItemFilterViewModel> ToViewModels(this IEnumerable<InvitationAvailableFilterItemSdo> filters, InvitationFilterViewModel parent, InvitationFilterValueSdo selectedFilter)
    {
        // Each item is marked selected when its Value equals selectedFilter, so no match leaves
        // none selected. ToList makes the view models once instead of rebuilding them on each
        // enumeration.
        return filters.Select(f => f.ToViewModel(parent, f.Value.Equals(selectedFilter))).ToList();
    }

    public static InvitationListItemFilterViewModel ToViewModel(this InvitationAvailableFilterItemSdo filter, InvitationFilterViewModel parent, bool isSelected)
    {
        return new InvitationListItemFilterViewModel(parent, filter, isSelected);
    }
}
