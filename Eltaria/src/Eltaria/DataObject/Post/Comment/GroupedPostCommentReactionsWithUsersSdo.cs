/*
 * Adds the reacting users' light profiles to a per-type reaction count.
 */
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Post.Comment;

public class GroupedPostCommentReactionsWithUsersSdo : GroupedPostCommentReactionsSdo
{
    public List<UserLightSdo> Users { get; set; }
}
