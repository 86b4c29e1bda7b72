/*
 * Controller response returning likes grouped by type, each group carrying its users, as a list.
 */
using System.Collections.Generic;

using Eltaria.DataObject.Post.Likes;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post
{
    public class GroupedLikeTypeWithUsersReponsePcl : ControllerResponsePcl
    {
        public List<GroupedLikesTypesWithUsersSdo> LikeTypesWithUsers { get; set; }
    }
}
