/*
 * Returns the filters a members directory offers and the filter values that should start out
 * selected.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.User.MembersDirectory;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class AvailableMembersFiltersResponse : ControllerResponsePcl
    {
        public IEnumerable<AvailableMembersFilterSdo> AvailableFilters { get; set; }
        public IEnumerable<MembersFilterValueSdo> DefaultSelectedFilters { get; set; }
    }
}
