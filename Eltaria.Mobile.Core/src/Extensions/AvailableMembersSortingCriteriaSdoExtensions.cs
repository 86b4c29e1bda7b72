using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Util;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.ViewModels.Members;
using MembersSortValueSdo = Eltaria.DataObject.User.MembersDirectory.MembersSortValueSdo;

namespace Eltaria.Mobile.Core.Extensions;

public static class AvailableMembersSortingCriteriaSdoExtensions
{
    public static IEnumerable<MembersSortingViewModel> ToViewModels(this IEnumerable<MembersSortValueSdo> availableSortingCriterias,
        MembersSortingCriteriasViewModel parent, MembersSortingViewModel defaultSelectedSortingCriteria)
        => availableSortingCriterias.Safe().Select(f => f.ToViewModel(parent, defaultSelectedSortingCriteria)).ToList();

    public static MembersSortingViewModel ToViewModel(this MembersSortValueSdo sortingCriteria,
        MembersSortingCriteriasViewModel parent, MembersSortingViewModel defaultSelectedSortingCriteria)
    {
        // Only Field and Descending are compared, through an anonymous-type key. A match returns
        // the caller's own default instance, keeping its state. Others are new and built with
        // false, as are all of them when defaultSelectedSortingCriteria is null.
        var comparer = new GenericComparer<MembersSortValueSdo>(i => new {i.Field, i.Descending });

        return defaultSelectedSortingCriteria != null && comparer.Equals(sortingCriteria, defaultSelectedSortingCriteria.MemberSort)
            ? defaultSelectedSortingCriteria
            : new MembersSortingViewModel(sortingCriteria.Field, sortingCriteria.Descending, false);
    }
}
