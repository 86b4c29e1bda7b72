/*
 * A comment with its creation date, text, parent post, alignment flag and a map from media id to
 * short value.
 */
namespace Eltaria.DataObject.Post.Comment;

public class PostCommentDetailSdo
{
    public Guid Id { get; set; }
    public DateTime CreatedAt { get; set; }
    public string Text { get; set; }
    public Dictionary<Guid, string> MediasCommentIdShort { get; set; }
    public EltariaPostSdo Post { get; set; }
    public bool IsRightAlign { get; set; }
}
