/*
 * Maps filter-rule SDOs to audience picker item view models, one per rule. The list form passes
 * its input through Safe before mapping and materializes the result with ToList.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.FilterRule;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience;

namespace Eltaria.Mobile.Core.Extensions;

public static class AudiencesExtensions
{
	public static IEnumerable<AudiencePickerItemViewModel> ToViewModels(this IEnumerable<FilterRuleSdo> audiences)
        => audiences.Safe().Select(a => a.ToViewModel()).ToList();

    public static AudiencePickerItemViewModel ToViewModel(this FilterRuleSdo audience)
        => new (audience);
}
