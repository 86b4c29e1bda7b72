/*
 * Metadata for a parent post: one CanBeRetweeted flag, false by default.
 */
namespace Eltaria.DataObject.Post.ParentPost
{
    public class EltariaPostParentMetasSdo
    {
        public bool CanBeRetweeted { get; set; }
    }
}
