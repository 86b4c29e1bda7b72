#if NETSTANDARD
namespace Eltaria.DataObject.Post.Likes
{
    public class GroupedLikesTypesSdo
    {
		public PostAndCommentReactionTypeSdo Type { get; set; }
		public int Count { get; set; }
    }
}
#endif
