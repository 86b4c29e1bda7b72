namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Content part of a post edit.
    /// </summary>
    public class PostEditContentSdo
    {
    }
}
