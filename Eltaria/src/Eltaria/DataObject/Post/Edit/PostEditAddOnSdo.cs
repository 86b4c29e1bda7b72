/*
 * Edit model that wraps another PostEditSdo, which subclasses reach through EditedPost.
 */
namespace Eltaria.DataObject.Post.Edit
{
    public abstract class PostEditAddOnSdo : PostEditSdo
    {
        protected PostEditSdo EditedPost;

        public PostEditAddOnSdo(PostEditSdo post) { EditedPost = post; }
    }
}
