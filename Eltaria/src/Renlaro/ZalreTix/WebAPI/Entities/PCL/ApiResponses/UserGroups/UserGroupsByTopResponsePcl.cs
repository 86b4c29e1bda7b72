/*
 * Returns top groups for a selector; the list starts empty rather than null, so an unset reply
 * still holds an empty list.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.UserGroup;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserGroups
{
    public class UserGroupsByTopResponsePcl : ControllerResponsePcl
    {
        public List<TopUserGroupForSelectorSdo> TopGroups { get; set; } = new List<TopUserGroupForSelectorSdo>();
    }
}
