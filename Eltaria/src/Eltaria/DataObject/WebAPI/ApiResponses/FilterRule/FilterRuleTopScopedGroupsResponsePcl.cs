/*
 * Controller response with two lists of UserGroupForSelectorSdo items, one for the top scoped
 * groups and one for the scoped groups.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.UserGroup;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.FilterRule
{
    public class FilterRuleTopScopedGroupsResponsePcl : ControllerResponsePcl
    {
        public List<UserGroupForSelectorSdo> TopScopedGroups {get;set;}

        public List<UserGroupForSelectorSdo> ScopedGroups { get; set; }
    }
}
