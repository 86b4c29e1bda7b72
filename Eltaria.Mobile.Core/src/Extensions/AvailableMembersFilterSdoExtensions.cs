/*
 * Maps available member-directory filters to view models by their Type. Boolean filters become
 * boolean filter view models, List filters become list filter view models with default selections,
 * and any other type throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Core.ViewModels.Members;
using Eltaria.Mobile.Core.ViewModels.Members.Filters;
using AvailableMembersFilterTypeSdo = Eltaria.DataObject.User.MembersDirectory.AvailableMembersFilterTypeSdo;

namespace Eltaria.Mobile.Core.Extensions;

public static class AvailableMembersFilterSdoExtensions
{
	/// <summary>
	/// ToList runs every conversion at once, so a single unsupported filter type aborts the whole
	/// list.
	/// </summary>
	public static IEnumerable<MemberFilterViewModel> ToViewModels(this IEnumerable<AvailableMembersFilterSdo> filters,
        MembersFiltersViewModel parent, IEnumerable<MembersFilterValueSdo> defaultSelectedFilters)
        => filters.Select(f => f.ToViewModel(parent, defaultSelectedFilters)).ToList();

    /// <summary>
    /// The Boolean branch uses as, so a mismatched instance reaches the constructor as null. The
    /// List branch uses a cast, which throws InvalidCastException on a mismatch. Only the List
    /// branch receives defaultSelectedFilters.
    /// </summary>
    public static MemberFilterViewModel ToViewModel(this AvailableMembersFilterSdo filter, 
        MembersFiltersViewModel parent, IEnumerable<MembersFilterValueSdo> defaultSelectedFilters)
        => filter.Type switch
        {
            AvailableMembersFilterTypeSdo.Boolean => new MemberBooleanFilterViewModel(parent, filter as BooleanAvailableMembersFilterSdo),
            AvailableMembersFilterTypeSdo.List => new MemberListFilterViewModel(parent, filter.Label,
                ((ListAvailableMembersFilterSdo)filter).AvailableFilters, defaultSelectedFilters),
            _ => throw new ArgumentOutOfRangeException(),
        };
}
