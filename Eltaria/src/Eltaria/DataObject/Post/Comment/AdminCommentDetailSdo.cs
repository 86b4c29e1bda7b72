/*
 * Admin view of a comment: optional sentiment score, its post's id, title and image, alignment
 * flag and attached media.
 */
namespace Eltaria.DataObject.Post.Comment;

public class AdminCommentDetailSdo
{
    public int? Sentiment { get; set; }
    public Guid Id { get; set; }
    public Guid CreatorId { get; set; }
    public DateTime CreatedAt { get; set; }
    public string Text { get; set; }
    public Guid PostId { get; set; }
    public string PostTitle { get; set; }
    public string PostImageUrl { get; set; }
    public bool IsRightAlign { get; set; }
    public List<PostCommentMediaSdo> CommentMedias { get; set; }
}
