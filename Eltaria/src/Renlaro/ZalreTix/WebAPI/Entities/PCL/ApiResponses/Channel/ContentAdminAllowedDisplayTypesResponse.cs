/*
 * Returns two sets of post display types for a content admin: those allowed for admins and those
 * allowed for users.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Channel
{
    public class ContentAdminAllowedDisplayTypesResponse : ControllerResponsePcl
    {
        public IEnumerable<PostDisplayTypeSdo> AllowedAdminDisplayTypes { get; set; }
        public IEnumerable<PostDisplayTypeSdo> AllowedUserDisplayTypes { get; set; }
    }
}
