/*
 * Turns each available invitation filter into a view model tied to the parent filters view model.
 * Every filter gets the same set of default selections.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Eltaria.Mobile.Core.ViewModels.Invitations.Filters;

namespace Eltaria.Mobile.Core.Extensions;

public static class AvailableInvitationsFilterSdoExtensions
{
    public static IEnumerable<InvitationFilterViewModel> ToViewModels(this IEnumerable<AvailableInvitationFilterSdo> filters,
        InvitationsFiltersViewModel parent, IEnumerable<InvitationFilterValueSdo> defaultSelectedFilters)
        => filters.Select(f => f.ToViewModel(parent, defaultSelectedFilters)).ToList();

    /// <summary>
    /// Only the label and available values come from the filter. The default selections are the
    /// full list and are not narrowed to this filter here.
    /// </summary>
    public static InvitationFilterViewModel ToViewModel(this AvailableInvitationFilterSdo filter,
        InvitationsFiltersViewModel parent, IEnumerable<InvitationFilterValueSdo> defaultSelectedFilters)
        => new(parent, filter.Label, filter.AvailableFilters, defaultSelectedFilters);
}
