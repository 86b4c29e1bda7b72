/*
 * Converts legal policy data objects into policy view models, one at a time or as a list sorted by
 * each view model's FooterOrder.
 */
using Eltaria.DataObject.Legal;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Access;

namespace Eltaria.Mobile.Core.Extensions;

public static class PolicyExtensions
{
    public static PolicyViewModel ToViewModel(this PoliciesItemInfosSdo policiesItem)
    {
        return new PolicyViewModel(policiesItem);
    }
    
    public static IList<PolicyViewModel> ToViewModels(this IList<PoliciesItemInfosSdo> policiesItem)
    {
        // OrderBy is stable, so policies with an equal FooterOrder keep their input order.
        var viewModels = policiesItem.Safe().Select(p => p.ToViewModel()).OrderBy(p => p.FooterOrder).ToList();
        
        // The result is a new list separate from the input, so reordering or editing it leaves the
        // caller's list unchanged.
        return new List<PolicyViewModel>(viewModels);
    }
}
