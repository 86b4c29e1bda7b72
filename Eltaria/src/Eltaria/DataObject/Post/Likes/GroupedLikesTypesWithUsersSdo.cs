/*
 * Reaction type and count from the base, plus a list of users.
 */
using Eltaria.DataObject.User;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Likes
{
    public class GroupedLikesTypesWithUsersSdo : GroupedLikesTypesSdo
    {
        public List<UserLightSdo> Users { get; set; }
    }
}
