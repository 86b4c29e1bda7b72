/*
 * Returns the sort options for the members directory and the one that should be selected by
 * default.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.User.MembersDirectory;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class AvailableSortingCriteriasResponse : ControllerResponsePcl
    {
        public IEnumerable<MembersSortValueSdo> AvailableSortingCriterias { get; set; }
        public MembersSortValueSdo DefaultSelectedSortingCriteria { get; set; }
    }
}
