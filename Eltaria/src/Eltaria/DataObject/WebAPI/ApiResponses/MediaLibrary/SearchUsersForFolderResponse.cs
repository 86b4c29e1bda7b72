/*
 * Controller response returning users found for a media library folder search, as UserLightSdo
 * items.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.User;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class SearchUsersForFolderResponse : ControllerResponsePcl
    {
        public IEnumerable<UserLightSdo> Users { get; set; }
    }
}
