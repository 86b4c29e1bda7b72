/*
 * One user's reaction of a given type, keyed by UserId and PcoId, with creation and edit dates.
 */
namespace Eltaria.DataObject.Post.Comment;

public class PostDetailCommentReactionSdo
{
    public Guid UserId { get; set; }
    public Guid PcoId { get; set; }
    public PostAndCommentReactionTypeSdo ReaType { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime EditDate { get; set; }
}
