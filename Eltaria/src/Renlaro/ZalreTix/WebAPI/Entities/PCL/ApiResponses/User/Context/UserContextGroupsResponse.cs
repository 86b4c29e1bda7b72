/*
 * Returns the user's groups as a hierarchy, together with company registration information for
 * groups held in a list.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.UserGroup;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class UserContextGroupsResponse : ControllerResponsePcl
    {
        public IEnumerable<HierarchicalGroupSdo> UserGroups { get; set; }
        public IList<CompanyUserRegistrationInfoSdo> CompanyGroups { get; set; }
    }
}
