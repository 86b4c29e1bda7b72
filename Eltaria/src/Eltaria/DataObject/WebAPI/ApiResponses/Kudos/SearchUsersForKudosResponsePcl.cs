/*
 * Controller response returning the users found by a kudos search, as UserLightSdo items.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.User;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Kudos
{
    public class SearchUsersForKudosResponsePcl : ControllerResponsePcl
    {
        public List<UserLightSdo> Users { get; set; }
    }
}
