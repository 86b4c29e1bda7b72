/*
 * Content edit model that wraps another PostEditContentSdo, which subclasses reach through
 * EditedPostContent.
 */
namespace Eltaria.DataObject.Post.Edit
{
    public abstract class PostEditContentAddOnSdo : PostEditContentSdo
    {
        protected PostEditContentSdo EditedPostContent;

        public PostEditContentAddOnSdo(PostEditContentSdo postContent) { EditedPostContent = postContent; }
    }
}
