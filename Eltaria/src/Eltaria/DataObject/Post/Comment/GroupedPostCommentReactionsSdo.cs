/*
 * Counts how many reactions of one type were given.
 */
namespace Eltaria.DataObject.Post.Comment;

public class GroupedPostCommentReactionsSdo
{
    public PostAndCommentReactionTypeSdo Type { get; set; }
    public int Count { get; set; }
}
