/*
 * Pairs a user's post actions with target post states. Both lists start empty rather than null.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.PostSoc.Voters
{
    public class UserPostActionsInfosSdo
    {
        public List<UserPostActionSdo> Actions { get; set; } = new List<UserPostActionSdo>();
        public List<PostSocStateSdo> TargetStates { get; set; } = new List<PostSocStateSdo>();
    }
}
