/*
 * Describes a comment attachment: content type, short value, file name, size, height, width, MIME
 * type and original name. MimeType and OriginalName start empty, not null.
 */
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.Post.Comment;

public class PostCommentMediaSdo
{
    public MediaContentTypeSdo ContentType { get; set; }
    public string Short { get; set; }
    public string FileName { get; set; }
    public long Size { get; set; }
    public int Height { get; set; }
    public int Width { get; set; }
    public string MimeType { get; set; } = string.Empty;
    public string OriginalName { get; set; } = string.Empty;
    public Guid Id { get; set; }
}
